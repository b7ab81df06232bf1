/*
 * Builds leave reports for a set of employees narrowed through cascading checkbox lists of
 * companies, branches, departments, designations and employees. On first load the page sets its
 * labels from a language XML file, checks menu right 44 and fills the lists from the ID lists held
 * in session. Selection handlers rebuild the lists further down the chain, and each one assembles
 * SQL filter fragments in the shared fields qry1 to qry4. Show Report writes the chosen employee
 * IDs to temp_empid or through BusinessObject.InsertEmpId. It then either streams an LWP or
 * encashment table as an Excel or PDF download, or stores report parameters in session and opens a
 * report viewer page picked by the session language.
 */
using System;
using System.Data;
using System.Globalization;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TelreVo;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using System.Xml;

public partial class LeaveReport : System.Web.UI.Page
{
    
    #region Declaration

    /// <summary>
    /// SQL filter fragments for companies (qry1), branches (qry2), departments (qry3) and
    /// designations or a catch-all (qry4). Only qry4 starts as an empty string; the others are null
    /// until a method assigns them. The page object is created anew for each request, so every
    /// method that uses these fragments rebuilds them first.
    /// </summary>
    public string qry1, qry2, qry3, qry4 = "";
    /// <summary>
    /// Static, so the values are shared by every request and user of this page. They are reset to
    /// zero on each first load, and nothing else in this class reads them.
    /// </summary>
    public static TimeSpan totaltime, totaltime1;
    
    #endregion

    #region PageLoad

    /// <summary>
    /// Runs the whole first-load setup only when the request is not a postback. On postbacks the
    /// lists keep their items and selections through view state, and the event handlers below
    /// rebuild them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Stops caching of the page, so the browser fetches fresh lists and a fresh rights check
        // instead of showing a stored copy.
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

        if (!IsPostBack)
        {
            // Database.menutype is a static setting. A value of "H" gives the wrapper a full-width
            // container class; any other value gives it the fixed-width one.
            if (Database.menutype == "H")
            {
                leave12.Attributes.Add("class", "container-fluid");
            }
            else
            {
                leave12.Attributes.Add("class", "container");
            }

            #region Changing Language

             if (Session["language"] != null)
            {

                string str1 = Session["language"].ToString().Trim();

                // The language name is used as a file name under App_Data. For example, a session
                // value of "English" reads App_Data/English.xml.
                XmlTextReader reader = new XmlTextReader(Server.MapPath("~/App_Data/" + str1 + ".xml"));
                // With no resolver, the reader does not fetch external entities or DTDs that the
                // XML file may refer to.
                reader.XmlResolver = null;
                DataSet ds = new DataSet();
                ds.ReadXml(reader);
                reader.Close();
                // Only the table count is checked. The file must still contain a LeaveReport table
                // whose first row has every column read below, or the lookups throw.
                if (ds.Tables.Count != 0)
                {
                    lblMonthlyReport.Text = ds.Tables["LeaveReport"].Rows[0]["lblMonthlyReport"].ToString();
                    lblReportDate.Text = ds.Tables["LeaveReport"].Rows[0]["lblReportDate"].ToString();
                    lblToDate.Text = ds.Tables["LeaveReport"].Rows[0]["lblToDate"].ToString();
                    lblSelectionBy.Text = ds.Tables["LeaveReport"].Rows[0]["lblSelectionBy"].ToString();
                    chknewwindow.Text = ds.Tables["LeaveReport"].Rows[0]["chknewwindow"].ToString();
                    lblCompanySelectAllDeSelectAll.Text = ds.Tables["LeaveReport"].Rows[0]["lblcompanySelectAllDeSelectAll"].ToString();
                    lblBranchSelectAllDeSelectAll.Text = ds.Tables["LeaveReport"].Rows[0]["lblbranchSelectAllDeSelectAll"].ToString();
                    lblDepartmentSelectAllDeSelectAll.Text = ds.Tables["LeaveReport"].Rows[0]["lbldeptSelectAllDeSelectAll"].ToString();
                    lblDesignationSelectAllDeSelectAll.Text = ds.Tables["LeaveReport"].Rows[0]["lblDesignationSelectAllDeSelectAll"].ToString();
                    lblEmployeeSelectAllDeSelectAll.Text = ds.Tables["LeaveReport"].Rows[0]["lblemployeeSelectAllDeSelectAll"].ToString();
                    lblAllCompany.Text = ds.Tables["LeaveReport"].Rows[0]["lblAllCompany"].ToString();
                    lblFewCompany.Text = ds.Tables["LeaveReport"].Rows[0]["lblFewCompany"].ToString();
                    lblAllBranch.Text = ds.Tables["LeaveReport"].Rows[0]["lblAllBranch"].ToString();
                    lblFewBranch.Text = ds.Tables["LeaveReport"].Rows[0]["lblFewBranch"].ToString();
                    lblAllDepartment.Text = ds.Tables["LeaveReport"].Rows[0]["lblAllDepartment"].ToString();
                    lblFewDepartment.Text = ds.Tables["LeaveReport"].Rows[0]["lblFewDepartment"].ToString();
                    lblAllDesignation.Text = ds.Tables["LeaveReport"].Rows[0]["lblAllDesignation"].ToString();
                    lblFewDesignation.Text = ds.Tables["LeaveReport"].Rows[0]["lblFewDesignation"].ToString();
                    lblAllemployee.Text = ds.Tables["LeaveReport"].Rows[0]["lblAllemployee"].ToString();
                    lblFewEmployee.Text = ds.Tables["LeaveReport"].Rows[0]["lblFewEmployee"].ToString();
                    lblSelectReport.Text = ds.Tables["LeaveReport"].Rows[0]["lblSelectReport"].ToString();
                    lblLeaveTransaction.Text = ds.Tables["LeaveReport"].Rows[0]["lblLeaveTransaction"].ToString();
                    lblYearlyLeaveBalanceReport.Text = ds.Tables["LeaveReport"].Rows[0]["lblYearlyLeaveBalanceReport"].ToString();
                    lblLWPReportinExcel.Text = ds.Tables["LeaveReport"].Rows[0]["lblLWPReportinExcel"].ToString();
                    lblLWPReportinpdf.Text = ds.Tables["LeaveReport"].Rows[0]["lblLWPReportinpdf"].ToString();
                    cmdShowReport.Text = ds.Tables["LeaveReport"].Rows[0]["cmdShowReport"].ToString();
                    btnClose.Text = ds.Tables["LeaveReport"].Rows[0]["cmdcancel"].ToString();
                }

            }

            #endregion 

            Title = "Report->Leave Report";
            // Resets the static totals to zero each time any user loads the page fresh.
            totaltime = TimeSpan.Parse("00:00:00");
            totaltime1 = TimeSpan.Parse("00:00:00");

            #region LicEmb

            Aspose.Excel.License license = new Aspose.Excel.License();
            license.SetLicense((Stream)null);

            #endregion

            // The chained assignment sets both boxes to today in dd/MM/yyyy form. The next line
            // then overwrites the from-date.
            txttodate.Text = txtdate.Text = DateTime.Now.ToString("dd/MM/yyyy");
         
            // The literal "01" in the format string replaces the day, so the from-date becomes the
            // first of the current month. For example, day 17 of month 05 becomes 01/05 with the
            // same year. The range therefore defaults to month-to-date.
            txtdate.Text = txtdate.Text = DateTime.Now.ToString("01/MM/yyyy");

            // Runs before the uid check. If uid is missing, CheckRights throws inside its own try,
            // skips its redirect because uid is null, and the check below sends the user to
            // Default.aspx.
            CheckRights();
            
            #region

            if (Session["uid"] == null)
            {
                // Response.Redirect(string) ends the response by aborting the thread. The return
                // stops this method if control ever comes back.
                Response.Redirect("Default.aspx");
                return;
            }

            #endregion

            string ss = "";

            // Company_per must be present in session. It holds comma-separated company IDs that
            // are placed straight into the IN list, so "1,4" gives CompanyId in(1,4). An empty
            // value leaves the company list unbound.
            if (Session["Company_per"].ToString().Length > 0)
            {
                ss = Session["Company_per"].ToString();
                DataTable DtCat = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select Distinct CompanyId,Companyname from dbo.Mst_Company where   CompanyId in(" + ss + ")  order By CompanyId ");
                chkcompanylist.DataSource = DtCat;
                chkcompanylist.DataTextField = DtCat.Columns[1].ToString();
                chkcompanylist.DataValueField = DtCat.Columns[0].ToString();
                chkcompanylist.DataBind();

            }
            string sq = "";
            // A missing or empty branch permission becomes "0" so that the IN list below stays
            // valid SQL. A missing entry is also written back to session for later handlers.
            if (Session["Branch_per"] != null)
            {
                sq = Session["Branch_per"].ToString();
                if (sq.Length == 0)
                {
                    sq = "0";
                }

            }
            else
            {
                Session["Branch_per"] = "0";
                sq = "0";
            }

            string qry = "Select  BranchId,Branch_name from   dbo.Mst_Branch where BranchId in(" + sq + ") Order By  Branch_Name ";
            DataTable shift = Database.ExecuteTextDataTable(Session["con"].ToString(), qry);
            Chkshiftlist.DataSource = shift;
            Chkshiftlist.DataTextField = shift.Columns[1].ToString();
            Chkshiftlist.DataValueField = shift.Columns[0].ToString();
            Chkshiftlist.DataBind();


            // Only departments that have at least one employee in a permitted branch are offered.
            DataTable dept = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select Distinct * from dbo.mst_Department  where Deptid in(Select Distinct DeptID  from dbo.mst_employee Where  BranchId in(" + sq + ")) order by Dept_Name");
            chkdepartmentlist.DataSource = dept;
            chkdepartmentlist.DataTextField = dept.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dept.Columns[0].ToString();
            chkdepartmentlist.DataBind();

            // Designations are not narrowed by permission; every row of mst_designation is listed.
            DataTable Desig = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select Distinct * from dbo.mst_designation  order by Desig_name");
            ChkDesignationList.DataSource = Desig;
            ChkDesignationList.DataTextField = Desig.Columns[1].ToString();
            ChkDesignationList.DataValueField = Desig.Columns[0].ToString();
            ChkDesignationList.DataBind();

            qry1 = string.Empty;
            qry2 = string.Empty;
            qry3 = string.Empty;
            // The employee list can only be picked from when the "few employees" option is on. The
            // "all employees" option greys it out.
            if (optFewEmployee.Checked == true)
            {
                chkemployeelist.Enabled = true;
            }
            if (optAllemployee.Checked == true)
            {
                chkemployeelist.Enabled = false;
            }

            #region selecting company

            // Builds the company filter from the ticked items. Ticked values 3 and 7 give
            // "companyid in(3,7)" after the trailing comma is trimmed. With nothing ticked, and on
            // first load nothing is ticked yet, "NULL" is appended, giving "companyid in(NULL)",
            // which matches no rows.
            if (FewCompany.Checked == true)
            {
                qry1 = "companyid in(";

                foreach (ListItem l in chkcompanylist.Items)
                {
                    if (l.Selected == true)
                    {
                        qry1 = qry1 + l.Value + ',';
                    }
                }
                // Ends with a comma means at least one value was added, so the comma is dropped.
                // Otherwise NULL keeps the parentheses non-empty.
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ')';


            }


            else
            {
                qry1 = "";

            }
            #endregion

            #region shifting

            // Allshift1 controls the branch filter. This fragment starts with "and" because it
            // follows qry1 in the employee query.
            if (Allshift1.Checked == true)
            {
                qry2 = "and BranchID in(";
                foreach (ListItem l in Chkshiftlist.Items)
                {
                    if (l.Selected == true)
                    {
                        qry2 = qry2 + l.Value + ',';
                    }
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ')';
            }
            else
            {
                qry2 = "";
            }
            #endregion

            #region Designation
            // optfewDesignation controls the department filter here: the values come from
            // chkdepartmentlist and the column is deptid.
            if (optfewDesignation.Checked == true)
            {
                qry3 = "and deptid in(";
                foreach (ListItem l in chkdepartmentlist.Items)
                {
                    if (l.Selected == true)
                    {
                        qry3 = qry3 + l.Value + ',';
                    }
                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ')';
            }

            else
            {
                qry3 = "";

            }
            #endregion
            
            qry4 = "";

            // When no filter was built, "empid=empid " fills the slot after the fixed "and " in
            // the query below, so the WHERE clause stays complete and always true.
            if (qry1.Length == 0 && qry2.Length == 0 && qry3.Length == 0)
            {
                qry4 = "empid=empid ";
            }

            try
            {

                #region userwise

                // Reads the branch permission again in the same way as above, so that sq is "0"
                // rather than empty before it is placed in the IN list.
                if (Session["Branch_per"] != null)
                {
                    sq = Session["Branch_per"].ToString();
                    if (sq.Length == 0)
                    {
                        sq = "0";
                    }

                }
                else
                {
                    Session["Branch_per"] = "0";
                }

                // Lists active employees in the permitted branches whose ReginDate has length
                // below 1. LEN of NULL is NULL, so rows with a NULL ReginDate are left out. Each
                // entry reads as the lower-cased name followed by the code in parentheses, for
                // example "name(E01)", with empid as the value. Any SQL error is swallowed by the
                // empty catch, and the list is then left unbound.
                DataTable employee = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<1 and branchid in(" + sq + ") and " + qry1 + qry2 + qry3 + qry4 + " Order By Empname");
                chkemployeelist.DataSource = employee;
                chkemployeelist.DataTextField = employee.Columns[1].ToString();
                chkemployeelist.DataValueField = employee.Columns[0].ToString();
                chkemployeelist.DataBind();
                #endregion
             
            }
           
            catch (Exception e2)
            {
            }


        }

    }

    #endregion
    
    #region Methods

    /// <summary>
    /// Ticks every item in each list whose "select all" control is checked. The five list and
    /// control pairs are handled independently, and nothing is refreshed afterwards.
    /// </summary>
    private void checkall()
    {
        if (SelectAllCommany.Checked == true)
        {
            foreach (ListItem l1 in chkcompanylist.Items)
            {
                l1.Selected = true;
            }
        }


        if (Allshift.Checked == true)
        {
            foreach (ListItem l2 in Chkshiftlist.Items)
            {
                l2.Selected = true;
            }

        }


        if (AllDesignation.Checked == true)
        {

            foreach (ListItem l5 in chkdepartmentlist.Items)
            {
                l5.Selected = true;
            }
        }

        if (RadioButton1.Checked == true)
        {

            foreach (ListItem l6 in ChkDesignationList.Items)
            {
                l6.Selected = true;
            }
        }

        if (optAllemployee.Checked == true)
        {
            foreach (ListItem l7 in chkemployeelist.Items)
            {
                l7.Selected = true;
            }
        }
    }

    /// <summary>
    /// Sends the user to welcome.aspx unless their permission list contains right 44. The
    /// permissions are a comma-separated list of right numbers. Users whose uid is "emp" get a
    /// fixed list; everyone else's list comes from the per column of their Mst_user row.
    /// </summary>
    private void CheckRights()
    {

        DataTable dt;
        string permissions = "";
        bool hasRight = false;

        #region checking menu Rights
        try
        {


            // uid must be present here; a null uid throws, which the catch turns into hasRight
            // false.
            if (Session["uid"].ToString() != "emp")
            {
                dt = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim() + "");
                permissions = dt.Rows[0]["per"].ToString();

            }
            else
            {
                // This fixed list does not contain 44, so a user whose uid is "emp" never gains
                // the right through this check.
                permissions = "21,42,43,52,27";
            }

            string token = "";
            int rightId = 44;

            // A token is compared only when a comma follows it, so the list needs a trailing comma
            // for its last entry to count. For example, "21,44," matches on 44, while "21,44"
            // never compares 44. Doubled commas give an empty token, which Convert.ToInt32
            // rejects, and the catch then denies access.
            foreach (char ch in permissions)
            {

                if (ch.ToString() == ",")
                {
                    if (rightId == Convert.ToInt32(token))
                    {
                        hasRight = true;
                    }
                    token = "";
                }

                else
                {
                    token = token + ch.ToString().Trim(); ;
                }
            }
        }
        catch (Exception e1)
        {
            hasRight = false;
        }
        // The redirect happens only when uid exists. A missing uid is left to the caller's
        // redirect to Default.aspx.
        if (hasRight == false && Session["uid"] != null)
        {
            Response.Redirect("welcome.aspx");
        }
        #endregion
    }

    /// <summary>
    /// When "few companies" is chosen, reloads the branch list with the branches of the ticked
    /// companies. This query does not use Branch_per. Otherwise the branch list stays as it is and
    /// the department list is rebound from BusinessObject.SelectMst_DepartmentList instead.
    /// </summary>
    private void fillBranch()
    {
        //fill branch
        if (FewCompany.Checked == true)
        {
            // Same company-list construction as in Page_Load. Here the fragment is wrapped in
            // parentheses after WHERE, so no "and" prefix is needed.
            qry1 = "CompanyID in(";

            foreach (ListItem l in chkcompanylist.Items)
            {
                if (l.Selected == true)
                {
                    qry1 = qry1 + l.Value + ',';
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';

            try
            {
                DataTable unit = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select * from Mst_Branch Where  (" + qry1 + ") Order by  Branch_Name");
                Chkshiftlist.DataSource = unit;
                Chkshiftlist.DataTextField = unit.Columns[1].ToString();
                Chkshiftlist.DataValueField = unit.Columns[0].ToString();
                Chkshiftlist.DataBind();

            }
            catch (Exception e2)
            {
            }

        }
        else
        {
            DataTable dtt = BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = dtt;
            chkdepartmentlist.DataTextField = dtt.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dtt.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }

    }

    /// <summary>
    /// Rebuilds the employee list with all four filters: company, branch, department and
    /// designation. For each filter, the "few" option uses only the ticked items and the other
    /// option uses every item currently in that list. The lists' current contents therefore always
    /// limit the result, even when nothing is ticked.
    /// </summary>
    private void fillemployeeDesig()
    {
        //fill Employee
        qry1 = "";
        qry2 = "";
        qry3 = "";
        qry4 = "";
        if (FewCompany.Checked == true)
        {
            // Starts with " And" because the fragment follows the fixed conditions of the employee
            // query.
            qry1 = " And companyid in(";

            foreach (ListItem l in chkcompanylist.Items)
            {
                if (l.Selected == true)
                {
                    qry1 = qry1 + l.Value + ',';
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }

        else
        {
            // With "few companies" off, every company currently in the list is included. Items 1,
            // 2 and 5 give " And companyid in(1,2,5)". An empty list gives in(NULL).
            qry1 = " And companyid in(";
            foreach (ListItem l in chkcompanylist.Items)
            {
                qry1 = qry1 + l.Value + ',';
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }

        if (Allshift1.Checked == true)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem l in Chkshiftlist.Items)
            {
                if (l.Selected == true)
                {
                    qry2 = qry2 + l.Value + ',';
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ')';
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem l in Chkshiftlist.Items)
            {

                qry2 = qry2 + l.Value + ',';
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ')';

        }

        if (optfewDesignation.Checked == true)
        {
            qry3 = "and deptid in(";
            foreach (ListItem l in chkdepartmentlist.Items)
            {
                if (l.Selected == true)
                {
                    qry3 = qry3 + l.Value + ',';
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ')';
        }

        else
        {
            qry3 = "and deptid in(";
            foreach (ListItem l in chkdepartmentlist.Items)
            {

                qry3 = qry3 + l.Value + ',';
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ')';

        }


        // optFewEmployee0 controls the designation filter, which draws its values from
        // ChkDesignationList.
        if (optFewEmployee0.Checked == true)
        {
            qry4 = "and DesigID in(";
            foreach (ListItem l in ChkDesignationList.Items)
            {
                if (l.Selected == true)
                {
                    qry4 = qry4 + l.Value + ',';
                }
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ')';
        }

        else
        {
            qry4 = "and DesigID in(";
            foreach (ListItem l in ChkDesignationList.Items)
            {

                qry4 = qry4 + l.Value + ',';
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ')';
        }

        try
        {
            #region userwise

            string sd = "";
            // If Branch_per is missing, sd stays an empty string and that is what is sent as @per.
            // The session entry is set to "0" only for later requests.
            if (Session["Branch_per"] != null)
            {
                sd = Session["Branch_per"].ToString();
                if (sd.Length == 0)
                {
                    sd = "0";
                }

            }
            else
            {
                Session["Branch_per"] = "0";
            }
            #endregion


            // Unlike the Page_Load query, the permitted branches are passed as the @per parameter
            // and split by dbo.SplitString. This query keeps rows with ReginDate shorter than 8
            // characters.
            DataTable employee = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select Distinct empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new System.Data.SqlClient.SqlParameter("@per", sd));
            // When nothing matches, the list is cleared so that no employee from an earlier
            // selection stays on screen.
            if (employee.Rows.Count > 0)
            {
                
                chkemployeelist.DataSource = employee;
                chkemployeelist.DataTextField = employee.Columns[1].ToString();
                chkemployeelist.DataValueField = employee.Columns[0].ToString();
                chkemployeelist.DataBind();
            }
            else
            {
                chkemployeelist.Items.Clear();
                chkemployeelist.DataBind();
            }


        }
        catch (Exception e2)
        {
        }
    }

    /// <summary>
    /// Works like fillemployeeDesig but leaves qry4 empty, so the refreshed employee list is
    /// filtered by company, branch and department only, whatever is ticked in the designation list.
    /// </summary>
    private void fillemployee()
    {
        //fill Employee
        qry1 = "";
        qry2 = "";
        qry3 = "";



        if (FewCompany.Checked == true)
        {
            qry1 = "And companyid in(";

            foreach (ListItem l in chkcompanylist.Items)
            {
                if (l.Selected == true)
                {
                    qry1 = qry1 + l.Value + ',';
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }

        else
        {
            // With "few companies" off, every listed company is included. The same rule holds for
            // branches and departments below.
            qry1 = "And companyid in(";
            foreach (ListItem l in chkcompanylist.Items)
            {
                qry1 = qry1 + l.Value + ',';
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }

        if (Allshift1.Checked == true)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem l in Chkshiftlist.Items)
            {
                if (l.Selected == true)
                {
                    qry2 = qry2 + l.Value + ',';
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ')';
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem l in Chkshiftlist.Items)
            {

                qry2 = qry2 + l.Value + ',';
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ')';

        }

        if (optfewDesignation.Checked == true)
        {
            qry3 = "and deptid in(";
            foreach (ListItem l in chkdepartmentlist.Items)
            {
                if (l.Selected == true)
                {
                    qry3 = qry3 + l.Value + ',';
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ')';
        }

        else
        {
            // Every department currently in the list is included. Departments 2 and 5 give "and
            // deptid in(2,5)".
            qry3 = "and deptid in(";
            foreach (ListItem l in chkdepartmentlist.Items)
            {

                qry3 = qry3 + l.Value + ',';
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ')';

        }

        qry4 = "";

        try
        {
            #region userwise

            string sd = "";
            if (Session["Branch_per"] != null)
            {
                sd = Session["Branch_per"].ToString();
                if (sd.Length == 0)
                {
                    sd = "0";
                }

            }
            else
            {
                Session["Branch_per"] = "0";
            }
            #endregion


           
            // Uses the same query as fillemployeeDesig, with an empty designation slot.
            DataTable employee = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select Distinct empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new System.Data.SqlClient.SqlParameter("@per", sd));
            if (employee.Rows.Count > 0)
            {
                chkemployeelist.DataSource = employee;
                chkemployeelist.DataTextField = employee.Columns[1].ToString();
                chkemployeelist.DataValueField = employee.Columns[0].ToString();
                chkemployeelist.DataBind();
            }
            else
            {
                chkemployeelist.Items.Clear();
                chkemployeelist.DataBind();
            }       
         
        }
        catch (Exception e2)
        {
        }
    }

    /// <summary>
    /// When Allshift1 is on, reloads the department list with departments that have employees in
    /// the ticked branches. Otherwise it rebinds the full list from
    /// BusinessObject.SelectMst_DepartmentList. The caller then refreshes employees from whatever
    /// this leaves in the list.
    /// </summary>
    private void Filldepartment()
    {
        //fill Department
        string s2 = "";
        if (Allshift1.Checked == true)
        {
            qry1 = "BranchID in(";

            foreach (ListItem l in Chkshiftlist.Items)
            {
                if (l.Selected == true)
                {
                    // s2 gathers the ticked branch values. Branches 3 and 7 give "3,7,".
                    s2 = s2 + l.Value + ',';
                }
            }
            // Trims the comma and adds the ")" that closes the subquery. "3,7," becomes "3,7)",
            // and the statement reads "BranchId in (3,7)) order by dept_name". If no branch is
            // ticked, s2 stays empty, the statement fails, and the empty catch leaves the
            // department list unchanged.
            if (s2.Length > 1)
            {
                s2 = s2.Remove(s2.Length - 1);
                s2 = s2 + ')';
            }
            try
            {
                DataTable dept = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select * from Mst_Department Where DeptId in(Select DeptId  from Mst_Employee  WHere BranchId in (" + s2 + ") order by dept_name");
                chkdepartmentlist.DataSource = dept;
                chkdepartmentlist.DataTextField = dept.Columns[1].ToString();
                chkdepartmentlist.DataValueField = dept.Columns[0].ToString();
                chkdepartmentlist.DataBind();

            }
            catch (Exception e2)
            {
            }
        }
        else
        {

            DataTable dtt = BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = dtt;
            chkdepartmentlist.DataTextField = dtt.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dtt.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }

    }
    
    #region EventHandling

    /// <summary>
    /// Checks the date range and collects the employee IDs for the report. It then either streams
    /// an LWP or encashment file straight to the response, or sets report session keys and moves to
    /// a viewer page. Branches that stream a file, or that have no rows, return before the viewer
    /// step.
    /// </summary>
    protected void cmdShowReport_Click(object sender, EventArgs e)
    {

        // Stored so that pages reached from here can refer back to this page.
        Session["pagename"] =  "Leavereport.aspx";

        string empid = "";
        string sd = "";
        string tod = "";

        #region ValidationCheck

        try
        {

            // For Persian sessions the dates come from the txtdate1 and txttodate1 boxes. Year,
            // month and day are taken from positions 0–3, 5–6 and 8–9, and Database.getEnglishDate
            // turns them into dd/MM/yyyy text for the normal date boxes. Text that is too short
            // throws, and the catch shows the date alert.
            if (Session["language"] == "Persian")
            {
                txtdate.Text = Database.getEnglishDate(txtdate1.Text.Substring(0, 4), txtdate1.Text.Substring(5, 2), txtdate1.Text.Substring(8, 2), "dd/MM/yyyy");
                txttodate.Text = Database.getEnglishDate(txttodate1.Text.Substring(0, 4), txttodate1.Text.Substring(5, 2), txttodate1.Text.Substring(8, 2), "dd/MM/yyyy");



            }
        }
        catch (Exception e1)
        {
            string message = "<script> alert('Message: Please select fromdate to Todate')</script>";
            this.Page.RegisterStartupScript("vv", message);
            return;
        }

        DateTime fromDate, toDate;
        // Both dates must be exact dd/MM/yyyy text. The parsed values are later passed as SQL
        // parameters for the LWP queries.
        if (!DateTime.TryParseExact(txtdate.Text, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out fromDate) ||
            !DateTime.TryParseExact(txttodate.Text, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out toDate))
        {
            string message = "<script> alert('Message: Please select fromdate to Todate')</script>";
            this.Page.RegisterStartupScript("vv", message);
            return;
        }

        // Reorders dd/MM/yyyy into yyyy/MM/dd. For example, 07/03/YYYY becomes YYYY/03/07. This
        // form stays in use for the leave balance report; the leave transaction and LWP branches
        // build their own.
        sd = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
        tod = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);

        // With "few employees" on, the ticked employee IDs are joined with pipes, for example
        // "12|15|", and passed to BusinessObject.InsertEmpId. With nothing ticked, an alert is
        // shown and no report is made.
        if (optFewEmployee.Checked)
        {

            empid = "";
            foreach (ListItem lst1 in chkemployeelist.Items)
            {
                if (lst1.Selected == true)
                {
                    empid = empid + lst1.Value + '|';
                }
            }
            if (empid.Trim().Equals(""))
            {
                string message = "<script> alert('Message: Please select employee name')</script>";
                this.Page.RegisterStartupScript("vv", message);
                return;
            }

            else
            {
                BusinessObject.InsertEmpId(empid);
            }
        }
        else
        {
            empid = "";
            #region selecting company

            // Without an explicit employee choice, the company, branch, department and designation
            // filters are built exactly as in fillemployeeDesig, and the matching employees are
            // copied into temp_empid.
            if (FewCompany.Checked == true)
            {
                qry1 = " And companyid in(";

                foreach (ListItem l in chkcompanylist.Items)
                {
                    if (l.Selected == true)
                    {
                        qry1 = qry1 + l.Value + ',';
                    }
                }
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ')';
            }

            else
            {
                qry1 = " And companyid in(";
                foreach (ListItem l in chkcompanylist.Items)
                {
                    qry1 = qry1 + l.Value + ',';
                }
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ')';
            }
            #endregion

            #region shifting

            if (Allshift1.Checked == true)
            {
                qry2 = "and BranchID in(";
                foreach (ListItem l in Chkshiftlist.Items)
                {
                    if (l.Selected == true)
                    {
                        qry2 = qry2 + l.Value + ',';
                    }
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ')';
            }
            else
            {
                qry2 = "and BranchID in(";
                foreach (ListItem l in Chkshiftlist.Items)
                {

                    qry2 = qry2 + l.Value + ',';
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ')';

            }
            #endregion

            #region Department
            if (optfewDesignation.Checked == true)
            {
                qry3 = "and deptid in(";
                foreach (ListItem l in chkdepartmentlist.Items)
                {
                    if (l.Selected == true)
                    {
                        qry3 = qry3 + l.Value + ',';
                    }
                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ')';
            }

            else
            {
                qry3 = "and deptid in(";
                foreach (ListItem l in chkdepartmentlist.Items)
                {

                    qry3 = qry3 + l.Value + ',';
                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ')';

            }
            #endregion

            #region Designation
            if (optFewEmployee0.Checked == true)
            {
                qry4 = "and DesigID in(";
                foreach (ListItem l in ChkDesignationList.Items)
                {
                    if (l.Selected == true)
                    {
                        qry4 = qry4 + l.Value + ',';
                    }
                }
                qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
                qry4 = qry4 + ')';
            }

            else
            {
                qry4 = "and DesigID in(";
                foreach (ListItem l in ChkDesignationList.Items)
                {

                    qry4 = qry4 + l.Value + ',';
                }
                qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
                qry4 = qry4 + ')';
            }
            #endregion
            // Empties temp_empid before the insert, so the report tables that join on it see only
            // this run's employees.
            Database.ExecuteText(Session["con"].ToString(), "truncate table temp_empid");

            if (qry4.Trim() == "")
            {
                qry4 = "Empid=Empid";
            }

            try
            {
                // Copies the IDs of active employees with ReginDate shorter than 8 characters that
                // pass all four filters. If it fails, an alert is shown and the method stops
                // before any report is made.
                Database.ExecuteTextDataTable(Session["con"].ToString(), @" INSERT INTO temp_empid (empid) Select Distinct  empid from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   " + qry1 + qry2 + qry3 + qry4 + " ");

            }
            catch (Exception e2)
            {
                string message = "<script> alert('Message: Unable to prepare employee list')</script>";
                this.Page.RegisterStartupScript("vv", message);
                return;
            }

        }
        // Session utype must exist. For "emp" users, their own empid is also passed to
        // InsertEmpId, in the same pipe-terminated form as above.
        if (Session["utype"].ToString() == "emp")
        {
            empid = Session["empid"].ToString() + "|";
            BusinessObject.InsertEmpId(empid);
        }

        #endregion

        // The leave transaction report is rendered by the viewer page, which reads ReportName,
        // rptfrdt, rpttodt and year from session. The dates are stored as dd/MM/yyyy, and year is
        // the last four characters of the from-date.
        if (OptLeaveTran.Checked == true)
        {

            sd = txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(6, 4);
            tod = txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(6, 4);

            Session["ReportName"] = "OptLeaveTran";
            Session["rptfrdt"] = sd;
            Session["year"] = txtdate.Text.Substring(6, 4);
            Session["rpttodt"] = tod;
        }

        // The LWP total is the sum of AbsentValue per employee over attendance rows whose date is
        // on or after fromDate and before the day after toDate. The whole to-date is therefore
        // counted. For example, a to-date of the 31st becomes "before the 1st at midnight".
        if (Rdlwp.Checked == true)
        {
            sd = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
            tod = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);

            // Employees are limited to those in temp_empid and to rows where ReginDate is shorter
            // than 3 characters. PayDate repeats the to-date text exactly as typed, and Remarks is
            // an empty column for the reader to fill in.
            DataTable lwpTable = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select ROW_NUMBER() Over (Order by EmpCode) As SNo  ,EmpCode 'Employee Code' ,empname as 'Employee Name' ,'" + txttodate.Text.Trim() + "' as PayDate ,sum(AbsentValue) as LWP ,'' as Remarks  from  tran_Attendance t,mst_employee e where AbsentValue>0  and t.empid=e.empid  And  dateoffice >= @from and dateoffice < @to    and e.empid in (select empid from temp_empid)    and  LEN(ReginDate)<3 group by EmpCode,empname order by EmpCode ", new System.Data.SqlClient.SqlParameter("@from", fromDate), new System.Data.SqlClient.SqlParameter("@to", toDate.AddDays(1)));

            // The grid is rendered as HTML and sent with an Excel content type and an .xls file
            // name, so it opens in a spreadsheet as a table. Response.End stops the page from
            // adding its own markup after the file. With no rows, nothing is sent and the method
            // just returns.
            if (lwpTable.Rows.Count > 0)
            {
                String strFileName = "LWPReport.xls";
                System.IO.StringWriter stw = new System.IO.StringWriter();
                System.Web.UI.HtmlTextWriter htextw = new System.Web.UI.HtmlTextWriter(stw);
                System.Web.UI.WebControls.DataGrid dg = new System.Web.UI.WebControls.DataGrid();

                dg.DataSource = lwpTable;
                dg.DataBind();
                dg.RenderControl(htextw);

                Response.ContentType = "application/vnd.ms-excel";
                Response.AppendHeader("Content-Disposition", "attachment; filename=" + strFileName);
                this.EnableViewState = false;
                Response.Write(stw.ToString());
                Response.End();
            }
            return;
        }


        // Runs the same LWP query but sends the result as a PDF. The grid is rendered to HTML, and
        // iTextSharp's HTMLWorker parses that HTML into the document.
        if (RadioButton2.Checked == true)
        {
            sd = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
            tod = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);

            DataTable lwpTable = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select ROW_NUMBER() Over (Order by EmpCode) As SNo  ,EmpCode 'Employee Code' ,empname as 'Employee Name' ,'" + txttodate.Text.Trim() + "' as PayDate ,sum(AbsentValue) as LWP ,'' as Remarks  from  tran_Attendance t,mst_employee e where AbsentValue>0  and t.empid=e.empid  And  dateoffice >= @from and dateoffice < @to    and e.empid in (select empid from temp_empid)    and  LEN(ReginDate)<3 group by EmpCode,empname order by EmpCode ", new System.Data.SqlClient.SqlParameter("@from", fromDate), new System.Data.SqlClient.SqlParameter("@to", toDate.AddDays(1)));

            if (lwpTable.Rows.Count > 0)
            {
                System.Web.UI.WebControls.GridView GridView1 = new System.Web.UI.WebControls.GridView();

                GridView1.AllowPaging = false;
                GridView1.HeaderStyle.BackColor = System.Drawing.Color.Magenta;
                GridView1.DataSource = lwpTable;
                GridView1.DataBind();

                Response.ContentType = "application/pdf";
                Response.AddHeader("content-disposition", "attachment;filename=" + "LWPReport.pdf");
                Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
                StringWriter sw = new StringWriter();
                HtmlTextWriter hw = new HtmlTextWriter(sw);
                GridView1.RenderControl(hw);
                StringReader sr = new StringReader(sw.ToString());
                // A4 page with 10-point left, right and top margins and no bottom margin.
                Document pdfDoc = new Document(PageSize.A4, 10f, 10f, 10f, 0f);
                iTextSharp.text.html.simpleparser.HTMLWorker htmlparser =
                new iTextSharp.text.html.simpleparser.HTMLWorker(pdfDoc);
                // The writer must be tied to the output stream before Open. Close writes out the
                // rest of the PDF, and it must run before Response.End.
                PdfWriter.GetInstance(pdfDoc, Response.OutputStream);
                pdfDoc.Open();
                htmlparser.Parse(sr);
                pdfDoc.Close();
                // Response.Write(pdfDoc) wrote the text "iTextSharp.text.Document" after the PDF
                Response.End();
            }
            return;

        }

        // Lists every leave encashment row for the employees in temp_empid, with no date filter.
        // Style 103 in CONVERT formats the date as dd/mm/yyyy. The result is sent as an .xls
        // download in the same way as the LWP Excel report.
        if (RdleaveEncash.Checked == true)
        {
            DataTable ReportTable = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select ROW_NUMBER() Over (Order by EmpCode) As SNo ,EmpCode,CardNo,EmpName,LeaveCode,LeaveInCash as LeaveEnCash,CONVERT(char(10),Date1,103) as LeaveEnCashDate from LeaveIncash l,Mst_Employee e ,Temp_EmpId t where e.EmpId=l.empid and e.EmpId=t.EmpId ");

            if (ReportTable.Rows.Count > 0)
            {
                String strFileName = "LeaveEn_Cash.xls";

                System.IO.StringWriter stw = new System.IO.StringWriter();
                System.Web.UI.HtmlTextWriter htextw = new System.Web.UI.HtmlTextWriter(stw);
                System.Web.UI.WebControls.DataGrid dg = new System.Web.UI.WebControls.DataGrid();

                dg.DataSource = ReportTable;
                dg.DataBind();
                dg.RenderControl(htextw);

                Response.ContentType = "application/vnd.ms-excel";
                Response.AppendHeader("Content-Disposition", "attachment; filename=" + strFileName);
                this.EnableViewState = false;
                Response.Write(stw.ToString());
                Response.End();
            }
            return;
        }
        

        // Because OptLeaveTran is the only branch that reassigns sd and tod, and the three
        // download branches return earlier, the balance report receives the yyyy/MM/dd strings
        // built after validation.
        if (OptLeaveBalance.Checked == true)
        {
            Session["ReportName"] = "YearlyLeaveBalance";
            Session["rptfrdt"] = sd;
            Session["rpttodt"] = tod;
        }

        // Picks the viewer page for the session language. With the new-window option, the page is
        // opened by a startup script and this page stays in place. Otherwise the browser is
        // redirected. A language not listed here gets no navigation, but the report session keys
        // are already set.
        if (Session["language"] == "English")
        {
            if (chknewwindow.Checked == true)
            {

                this.Page.RegisterStartupScript("vv", "<script>window.open('ReportViewer.aspx')</script>");
                return;
            }

            else
            {
                Response.Redirect("ReportViewer.aspx");

            }
        }
        else if (Session["language"] == "Norwegian")
        {
            if (chknewwindow.Checked == true)
            {

                this.Page.RegisterStartupScript("vv", "<script>window.open('Norwegian_ReportViewer.aspx')</script>");
                return;
            }

            else
            {
                Response.Redirect("Norwegian_ReportViewer.aspx");

            }
        }
        else if (Session["language"] == "Swedish")
        {
            if (chknewwindow.Checked == true)
            {

                this.Page.RegisterStartupScript("vv", "<script>window.open('Swedish_ReportViewer.aspx')</script>");
                return;
            }

            else
            {
                Response.Redirect("Swedish_ReportViewer.aspx");

            }
        }
        else if (Session["language"] == "Spanish")
        {
            if (chknewwindow.Checked == true)
            {

                this.Page.RegisterStartupScript("vv", "<script>window.open('ReportViewer_Spanish.aspx')</script>");
                return;
            }

            else
            {
                Response.Redirect("ReportViewer_Spanish.aspx");

            }
        }

        else if (Session["language"] == "Danish")
        {
            if (chknewwindow.Checked == true)
            {

                this.Page.RegisterStartupScript("vv", "<script>window.open('Danish_ReportViewer.aspx')</script>");
                return;
            }

            else
            {
                Response.Redirect("Danish_ReportViewer.aspx");

            }
        }
        else if (Session["language"] == "Thai")
        {
            if (chknewwindow.Checked == true)
            {

                this.Page.RegisterStartupScript("vv", "<script>window.open('Thai_ReportViewer.aspx')</script>");
                return;
            }

            else
            {
                Response.Redirect("Thai_ReportViewer.aspx");

            }
        }
        else if (Session["language"] == "Persian")
        {
            if (chknewwindow.Checked == true)
            {

                this.Page.RegisterStartupScript("vv", "<script>window.open('Persian_ReportViewer.aspx')</script>");
                return;
            }

            else
            {
                Response.Redirect("Persian_ReportViewer.aspx");

            }
        }
        else if (Session["language"] == "Arabic")
        {
            if (chknewwindow.Checked == true)
            {

                this.Page.RegisterStartupScript("vv", "<script>window.open('Arabic_ReportViewer.aspx')</script>");
                return;
            }

            else
            {
                Response.Redirect("Arabic_ReportViewer.aspx");

            }
        }
        else if (Session["language"] == "Turkish")
        {
            if (chknewwindow.Checked == true)
            {

                this.Page.RegisterStartupScript("vv", "<script>window.open('Turkish_ReportViewer.aspx')</script>");
                return;
            }

            else
            {
                Response.Redirect("Turkish_ReportViewer.aspx");

            }
        }
        else if (Session["language"] == "vietnamese")
        {
            if (chknewwindow.Checked == true)
            {

                this.Page.RegisterStartupScript("vv", "<script>window.open('ReportViewer_vietnamese.aspx')</script>");
                return;
            }

            else
            {
                Response.Redirect("ReportViewer_vietnamese.aspx");

            }
        }


    }

    /// <summary>
    /// Leaves the report page for welcome.aspx without building anything.
    /// </summary>
    protected void btnClose_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }

    protected void txtdate_TextChanged1(object sender, EventArgs e)
    {

    }

    protected void txttodate_TextChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Ticks every company, then reloads the branch list with all permitted branches, ordered by
    /// company. Convert.ToString turns a missing Branch_per into an empty string. Departments and
    /// employees are not refreshed here.
    /// </summary>
    protected void SelectAllCommany_CheckedChanged(object sender, EventArgs e)
    {
        #region changes
        if (SelectAllCommany.Checked == true)
        {
            foreach (ListItem l in chkcompanylist.Items)
            {
                l.Selected = true;
            }
        }
        #endregion

        if (SelectAllCommany.Checked == true)
        {

            DataTable dept1 = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select * from Mst_Branch where BranchId in (select Item from dbo.SplitString(@per, ',')) order by CompanyID", new System.Data.SqlClient.SqlParameter("@per", Convert.ToString(Session["Branch_per"])));
            Chkshiftlist.DataSource = dept1;
            Chkshiftlist.DataTextField = dept1.Columns[1].ToString();
            Chkshiftlist.DataValueField = dept1.Columns[0].ToString();
            Chkshiftlist.DataBind();

        }

    }

    /// <summary>
    /// The order matters because each step reads the list the previous step rebuilt: branches from
    /// the companies, then departments from the branches, then employees from all three.
    /// </summary>
    protected void chkcompanylist_SelectedIndexChanged(object sender, EventArgs e)
    {
        #region
        fillBranch();
         Filldepartment();
         fillemployee();
        #endregion
    }

    /// <summary>
    /// Ticks every branch first so that the department and employee refresh that follows sees all
    /// branches as selected.
    /// </summary>
    protected void Allshift_CheckedChanged(object sender, EventArgs e)
    {
        #region
        if (Allshift.Checked == true)
        {
            foreach (ListItem l in Chkshiftlist.Items)
            {
                l.Selected = true;
            }
        }
       
        Filldepartment();
        fillemployee();
        #endregion
    }
    /// <summary>
    /// Switching the branch filter mode changes only which branch values the employee query uses,
    /// so only employees are reloaded.
    /// </summary>
    protected void Allshift1_CheckedChanged(object sender, EventArgs e)
    {
        #region
       fillemployee();
        #endregion
    }
    
    protected void Chkshiftlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        Filldepartment();
        fillemployee();
    }

    protected void AllDesignation_CheckedChanged(object sender, EventArgs e)
    {
    }

    protected void optfewdept_CheckedChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Department changes reload employees through fillemployeeDesig, which also applies the
    /// designation filter.
    /// </summary>
    protected void chkdepartmentlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployeeDesig();
    }

    /// <summary>
    /// Ticks every designation. The employee list is not refreshed.
    /// </summary>
    protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
    {
        if (RadioButton1.Checked == true)
        {

            foreach (ListItem l6 in ChkDesignationList.Items)
            {
                l6.Selected = true;
            }
        }
    }

    /// <summary>
    /// Ticks every employee and sets whether the list can be edited. fillemployee then rebinds the
    /// list from the database.
    /// </summary>
    protected void optAllemployee_CheckedChanged(object sender, EventArgs e)
    {

        #region

        if (optAllemployee.Checked == true)
        {
            foreach (ListItem l1 in chkemployeelist.Items)
            {
                l1.Selected = true;
            }
        }
        #endregion

        if (optFewEmployee.Checked == true)
        {
            chkemployeelist.Enabled = true;
        }
        if (optAllemployee.Checked == true)
        {
            chkemployeelist.Enabled = false;
        }

        fillemployee();
    }

    /// <summary>
    /// fillemployee adds no designation clause, so a designation change refreshes employees by
    /// company, branch and department only.
    /// </summary>
    protected void ChkDesignationList_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployee();
    }

    /// <summary>
    /// Only enables the list. Disabling it is left to optAllemployee_CheckedChanged.
    /// </summary>
    protected void optFewEmployee_CheckedChanged(object sender, EventArgs e)
    {
        if (optFewEmployee.Checked == true)
        {
            chkemployeelist.Enabled = true;
        }
    }
    protected void chkemployeelist_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void OptLeaveBalance_CheckedChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Ticks or unticks every company to match the box. None of these five toggles refreshes the
    /// lists below.
    /// </summary>
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox1.Checked == true)
        {
            foreach (ListItem l in chkcompanylist.Items)
            {
                l.Selected = true;
            }
        }
        else
        {
            foreach (ListItem l in chkcompanylist.Items)
            {
                l.Selected = false;
            }

        }
    }

    /// <summary>
    /// Ticks or unticks every branch to match the box.
    /// </summary>
    protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox2.Checked == true)
        {
            foreach (ListItem l in Chkshiftlist.Items)
            {
                l.Selected = true;
            }
        }
        else
        {
            foreach (ListItem l in Chkshiftlist.Items)
            {
                l.Selected = false;
            }

        }

    }

    /// <summary>
    /// Ticks or unticks every department to match the box.
    /// </summary>
    protected void CheckBox3_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox3.Checked == true)
        {
            foreach (ListItem l in chkdepartmentlist.Items)
            {
                l.Selected = true;
            }
        }
        else
        {
            foreach (ListItem l in chkdepartmentlist.Items)
            {
                l.Selected = false;
            }

        }
    }

    /// <summary>
    /// Ticks or unticks every designation to match the box.
    /// </summary>
    protected void CheckBox4_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox4.Checked == true)
        {
            foreach (ListItem l6 in ChkDesignationList.Items)
            {
                l6.Selected = true;
            }
        }
        else
        {
            foreach (ListItem l6 in ChkDesignationList.Items)
            {
                l6.Selected = false;
            }

        }
    }

    /// <summary>
    /// Ticks or unticks every employee to match the box. These selections only count at report time
    /// when "few employees" is on.
    /// </summary>
    protected void CheckBox5_CheckedChanged(object sender, EventArgs e)
    {

        if (CheckBox5.Checked == true)
        {
            foreach (ListItem l7 in chkemployeelist.Items)
            {
                l7.Selected = true;
            }
        }
        else
        {
            foreach (ListItem l7 in chkemployeelist.Items)
            {
                l7.Selected = false;
            }

        }
    }
     protected void FewCompany_CheckedChanged(object sender, EventArgs e)
     {

     }

    #endregion

    #endregion
}
