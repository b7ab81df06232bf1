/*
 * Drives a salary report selection page: on first load it sets label text from a language XML
 * file, checks that the user's permission list holds page id 36, and fills linked check-box lists
 * of companies, branches, departments, designations and employees, limited by the session's
 * company and branch permissions. Selection-change handlers rebuild the dependent lists by
 * building SQL filter fragments in the shared fields qry1 to qry4, so each fill method overwrites
 * what the previous one left there. The report button works out the month and year and passes the
 * pipe-joined employee ids to InsertEmpId. It stores the report kind, month and year in session
 * and redirects to a viewer page chosen by the session language.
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
using System.Data.SqlClient;

using System.Data.OleDb;
using System.Data.Odbc;

using System.Drawing.Imaging;
using System.IO;

using System.Xml;


public partial class SalaryReport : System.Web.UI.Page
{
    /// <summary>
    /// Shared SQL fragment buffers: every fill method resets and rebuilds qry1 to qry4 before
    /// building its query, and cmdShowReport_Click reuses qry4 for the pipe-joined employee ids, so
    /// their text only has meaning inside the method that just wrote it. As page fields they start
    /// empty on each request.
    /// </summary>
    public string qry4 = "";
    public TimeSpan totaltime = new TimeSpan();
    public TimeSpan totaltime1 = new TimeSpan();
    public string qry1 = "";
  
    public string qry2 = "";
    public string qry3 = "";
   
    /// <summary>
    /// All setup runs only on the first request; later postbacks leave list rebuilding to the
    /// change handlers further down.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Turns off caching of the response, so returning to the page requests it again instead of
        // showing a stored copy.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            
            // The menu type setting picks the layout: "H" gets the full-width container-fluid
            // class, any other value the fixed-width container class.
            if (Database.menutype == "H")
            {
                Salaryreport.Attributes.Add("class", "container-fluid");
            }
            else
            {
                Salaryreport.Attributes.Add("class", "container");
            }
            #region GetLanguage
            // Label text comes from App_Data/<language>.xml, for example a session language of
            // English reads App_Data/English.xml; with no language in session the labels keep
            // their markup text.
            if (Session["language"] != null)
            {
                string s1 = Session["language"].ToString().Trim();
                XmlTextReader xmlreader = new XmlTextReader(Server.MapPath("~/App_Data/" + s1 + ".xml"));
                System.Data.DataSet ds = new System.Data.DataSet();
                ds.ReadXml(xmlreader);
                xmlreader.Close();
                // Only the first row of the salaryreport table is read, with one column per
                // control; a column name can differ from its control, as cmdclose feeds btnClose.
                if (ds.Tables.Count != 0)
                {
                    lblSalaryReport.Text = ds.Tables["salaryreport"].Rows[0]["lblSalaryReport"].ToString();
                    lblSelectMonth.Text = ds.Tables["salaryreport"].Rows[0]["lblSelectMonth"].ToString();
                    lblForMonth.Text = ds.Tables["salaryreport"].Rows[0]["lblForMonth"].ToString();
                    lblSelectionBy.Text = ds.Tables["salaryreport"].Rows[0]["lblSelectionBy"].ToString();
                    lblCompanySelectAllDeSelectAll.Text = ds.Tables["salaryreport"].Rows[0]["lblcompanySelectAllDeSelectAll"].ToString();
                    lblBranchSelectAllDeSelectAll.Text = ds.Tables["salaryreport"].Rows[0]["lblbranchSelectAllDeSelectAll"].ToString();
                    lblDepartmentSelectAllDeSelectAll.Text = ds.Tables["salaryreport"].Rows[0]["lbldeptSelectAllDeSelectAll"].ToString();
                    lblDesignationSelectAllDeSelectAll.Text = ds.Tables["salaryreport"].Rows[0]["lblDesignationSelectAllDeSelectAll"].ToString();
                    lblEmployeeSelectAllDeSelectAll.Text = ds.Tables["salaryreport"].Rows[0]["lblemployeeSelectAllDeSelectAll"].ToString();
                    lblAllCompany.Text = ds.Tables["salaryreport"].Rows[0]["lblAllCompany"].ToString();
                    lblFewCompany.Text = ds.Tables["salaryreport"].Rows[0]["lblFewCompany"].ToString();
                    lblAllBranch.Text = ds.Tables["salaryreport"].Rows[0]["lblAllBranch"].ToString();
                    lblFewBranch.Text = ds.Tables["salaryreport"].Rows[0]["lblFewBranch"].ToString();
                    lblAllDepartment.Text = ds.Tables["salaryreport"].Rows[0]["lblAllDepartment"].ToString();
                    lblFewDepartment.Text = ds.Tables["salaryreport"].Rows[0]["lblFewDepartment"].ToString();
                    lblAllDesignation.Text = ds.Tables["salaryreport"].Rows[0]["lblAllDesignation"].ToString();
                    lblFewDesignation.Text = ds.Tables["salaryreport"].Rows[0]["lblFewDesignation"].ToString();
                    lblAllemployee.Text = ds.Tables["salaryreport"].Rows[0]["lblAllemployee"].ToString();
                    lblFewEmployee.Text = ds.Tables["salaryreport"].Rows[0]["lblFewEmployee"].ToString();
                    lblSelectReport.Text = ds.Tables["salaryreport"].Rows[0]["lblSelectReport"].ToString();
                    lblMonthlyStatement.Text = ds.Tables["salaryreport"].Rows[0]["lblMonthlyStatement"].ToString();
                    lblPaySlip.Text = ds.Tables["salaryreport"].Rows[0]["lblPaySlip"].ToString();
                    lblPFStatement.Text = ds.Tables["salaryreport"].Rows[0]["lblPFStatement"].ToString();
                    lblESIStatement.Text = ds.Tables["salaryreport"].Rows[0]["lblESIStatement"].ToString();
                    lblOverTime.Text = ds.Tables["salaryreport"].Rows[0]["lblOverTime"].ToString();
                    lblPaySlipvertical.Text = ds.Tables["salaryreport"].Rows[0]["lblPaySlipvertical"].ToString();
                    cmdShowReport.Text = ds.Tables["salaryreport"].Rows[0]["cmdShowReport"].ToString();
                    btnClose.Text = ds.Tables["salaryreport"].Rows[0]["cmdclose"].ToString();
                    
                }
            }
            #endregion

            // For Persian the plain month box is hidden and Panel6 shown instead;
            // cmdShowReport_Click later converts txtdate1 back into txtdate for this language.
            if (Session["language"] == "Persian")
            {
                txtdate.Visible = false;
                Panel6.Visible = true;
            }
            totaltime = TimeSpan.Parse("00:00:00");
            totaltime1 = TimeSpan.Parse("00:00:00");
            // Aspose.Excel licensing is set up before any report work.
            Aspose.Excel.License license = new Aspose.Excel.License();
            license.SetLicense((Stream)null);
            txtdate.Text = txtdate.Text = DateTime.Now.ToString("MM/yyyy");
            // CheckRights runs before the uid check; with no uid it fails inside its own try,
            // skips its redirect, and leaves the redirect to Default.aspx below.
            CheckRights();
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }

            string Companies = "";
            DataTable ds1;
            // Company_per is placed straight into the IN list, so it must already be
            // comma-separated ids; when it is empty the company list is left unbound.
            if (Session["Company_per"].ToString().Length > 0)
            {
                Companies = Session["Company_per"].ToString();
                ds1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct CompanyId,Companyname from dbo.Mst_Company where   CompanyId in(" + Companies + ")  order By CompanyId ");
                chkcompanylist.DataSource = ds1;
                chkcompanylist.DataTextField = ds1.Columns[1].ToString();
                chkcompanylist.DataValueField = ds1.Columns[0].ToString();
                chkcompanylist.DataBind();
            }
            string BranchID = "";

            // A missing or empty branch permission becomes "0", and the missing case is saved back
            // to session so later methods see it too.
            if (Session["Branch_per"] != null)
            {

                BranchID = Session["Branch_per"].ToString();
                if (BranchID.Length == 0)
                {
                    BranchID = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
                BranchID = "0";
            }
            // With BranchID "0" this reads "BranchId in(0)"; with "2,5" it lists those two
            // branches ordered by name.
            string BfilQry = "Select  BranchId,Branch_name from   dbo.Mst_Branch where BranchId in(" + BranchID + ") Order By  Branch_Name ";
            DataTable ds2 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), BfilQry);

            Chkshiftlist.DataSource = ds2;
            Chkshiftlist.DataTextField = ds2.Columns[1].ToString();
            Chkshiftlist.DataValueField = ds2.Columns[0].ToString();
            Chkshiftlist.DataBind();

            // Departments are limited to those that have at least one employee in a permitted
            // branch.
            DataTable ds3 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_Department  where Deptid in(Select Distinct DeptID  from dbo.mst_employee Where  BranchId in(" + BranchID + ")) order by Dept_Name");
            chkdepartmentlist.DataSource = ds3;
            chkdepartmentlist.DataTextField = ds3.Columns[1].ToString();
            chkdepartmentlist.DataValueField = ds3.Columns[0].ToString();
            chkdepartmentlist.DataBind();

            // Designations are not filtered by permission; every row of the designation table is
            // listed.
            DataTable ds4 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_designation  order by Desig_name");
            ChkDesignationList.DataSource = ds4;
            ChkDesignationList.DataTextField = ds4.Columns[1].ToString();
            ChkDesignationList.DataValueField = ds4.Columns[0].ToString();
            ChkDesignationList.DataBind();


            qry1 = "";
            qry2 = "";
            qry3 = "";
            // The employee list is only editable when the "few employees" option is chosen.
            if (optFewEmployee.Checked)
            {
                chkemployeelist.Enabled = true;
            }
            if (optAllemployee.Checked)
            {
                chkemployeelist.Enabled = false;
            }
            // Each filter builds an IN list from the checked items; for checked values 3 and 7 the
            // loop gives "companyid in(3,7," and the next line trims the comma to "companyid
            // in(3,7)".
            if (FewCompany.Checked)
            {
                qry1 = "companyid in(";
                foreach (ListItem IL in chkcompanylist.Items)
                {
                    if (IL.Selected)
                    {
                        qry1 = qry1 + IL.Value + ",";

                    }
                }
                // With nothing checked no comma is present, so NULL is appended, giving "companyid
                // in(NULL)", which in SQL matches no row and empties the result instead of
                // breaking the query.
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ')';
            }
            else
            {
                qry1 = "";
            }
            // Allshift1 checked limits employees to the checked branches; unchecked adds no branch
            // filter here.
            if (Allshift1.Checked)
            {
                qry2 = "and BranchID in(";
                foreach (ListItem IL in Chkshiftlist.Items)
                {
                    if (IL.Selected)
                    {
                        qry2 = qry2 + IL.Value + ",";

                    }
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";

                qry2 = qry2 + ')';
            }
            else
            {
                qry2 = "";
            }
            // optfewDesignation checked limits employees to the checked departments; unchecked
            // adds no department filter.
            if (optfewDesignation.Checked)
            {
                qry3 = "and deptid in(";
                foreach (ListItem IL in chkdepartmentlist.Items)
                {
                    if (IL.Selected)
                    {
                        qry3 = qry3 + IL.Value + ",";

                    }
                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";

                qry3 = qry3 + ')';
            }
            else
            {
                qry3 = "";
            }
            // The query below always writes "and " before qry4 + qry1, so exactly one of them
            // fills that slot: qry1 when a company filter exists (it has no leading "and"),
            // otherwise the always-true "e.empid=e.empid ".
            qry4 = "";
            if (qry1.Length == 0)
            {
                qry4 = "e.empid=e.empid ";
            }


            try
            {
                // Branch permission is read again in the same way as above, defaulting an empty
                // value to "0".
                if (Session["Branch_per"] != null)
                {

                    BranchID = Session["Branch_per"].ToString();
                    if (BranchID.Length == 0)
                    {
                        BranchID = "0";
                    }
                }
                else
                {
                    Session["Branch_per"] = "0";
                }
                // Lists active employees that have a salary detail row, whose ReginDate has length
                // below 1, and who sit in a permitted branch; shown text is the lower-cased name
                // with the employee code in parentheses. A NULL ReginDate gives a NULL length and
                // fails the test.
                DataTable ds = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select e.empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee  e ,dbo.Mst_SalaryDetail s where active=1  and e.empid=s.empid and len(ReginDate)<1 and branchid in(" + BranchID + ") and " + qry4 + qry1 + qry2 + qry3 + " Order By Empname");
                
                chkemployeelist.DataSource = ds;
                chkemployeelist.DataTextField = ds.Columns[1].ToString();
                chkemployeelist.DataValueField = ds.Columns[0].ToString();
                // Any failure in this query is swallowed, leaving the employee list empty.
                chkemployeelist.DataBind();
            }
            catch (Exception ex)
            {
            }
            
        }
    }


    /// <summary>
    /// Checks every item of each list whose "select all" option is on: SelectAllCommany for
    /// companies, Allshift for branches, AllDesignation for departments, RadioButton1 for
    /// designations and optAllemployee for employees.
    /// </summary>
    void checkall()
    {
        if (SelectAllCommany.Checked)
        {
            foreach (ListItem IL in chkcompanylist.Items)
            {
                IL.Selected = true;
            }
        }

        if (Allshift.Checked)
        {
            foreach (ListItem IL in Chkshiftlist.Items)
            {
                IL.Selected = true;
            }
        }

        if (AllDesignation.Checked)
        {
            foreach (ListItem IL in chkdepartmentlist.Items)
            {
                IL.Selected = true;
            }
        }

        if (RadioButton1.Checked)
        {
            foreach (ListItem IL in ChkDesignationList.Items)
            {
                IL.Selected = true;
            }
        }

        if (optAllemployee.Checked)
        {
            foreach (ListItem IL in chkemployeelist.Items)
            {
                IL.Selected = true;
            }
        }

    }

    /// <summary>
    /// Sends the user to welcome.aspx unless page id 36 is in their permission list; any error
    /// while reading rights counts as no rights.
    /// </summary>
    private void CheckRights()
    {
        bool boolRights = false;
        try
        {
            DataTable RightsTable;
            String strRights = "";
            // For ordinary users the comma-separated "per" column of their Mst_user row holds the
            // allowed page ids; the "emp" uid gets a fixed list instead.
            if (Session["uid"].ToString() != "emp")
            {
                // A non-numeric uid makes int.Parse throw, and a missing user row makes Rows[0]
                // throw; both land in the catch and deny access.
                RightsTable = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + int.Parse(Session["uid"].ToString().Trim()) + "");
                strRights = RightsTable.Rows[0]["per"].ToString();
            }
            else
            {
                strRights = "21,42,43,52,27";
            }

            String strPID = "";
            int intpageid = 36;

            // Characters are collected until a comma, then the collected id is compared with 36
            // and cleared; for "12,36," the second comma finds 36 and grants access. Text after
            // the last comma is never compared, so the list's final id is only checked when a
            // comma follows it.
            foreach (Char s in strRights)
            {
                if (s.ToString() == ",")
                {
                    int pid;
                    if (int.TryParse(strPID, out pid) && intpageid == pid)
                    {
                        boolRights = true;
                    }
                    strPID = "";
                    continue;
                }
                strPID = strPID + s.ToString().Trim();

            }

        }
        catch (Exception exp)
        {
            boolRights = false;
        }

        // The redirect needs a uid, so a user who is not logged in falls through to the
        // Default.aspx check in Page_Load.
        if (!boolRights && Session["uid"] != null)
        {
            Response.Redirect("welcome.aspx");
            return;
        }
    }

    #region FillControls
    /// <summary>
    /// With FewCompany checked, rebinds the branch list to branches of the checked companies;
    /// otherwise it leaves branches alone and rebinds the department list to the full department
    /// list.
    /// </summary>
    private void fillBranch()
    {

        if (FewCompany.Checked)
        {
            qry1 = "CompanyID in(";
            foreach (ListItem IL in chkcompanylist.Items)
            {
                if (IL.Selected)
                {
                    qry1 = qry1 + IL.Value + ",";

                }
            }
            // As elsewhere, no checked company gives "CompanyID in(NULL)" and an empty branch
            // list; the whole fragment is wrapped in parentheses in the WHERE clause.
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
            try
            {
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch Where  (" + qry1 + ") Order by  Branch_Name");
                Chkshiftlist.DataSource = dt;
                Chkshiftlist.DataTextField = dt.Columns[1].ToString();
                Chkshiftlist.DataValueField = dt.Columns[0].ToString();
                Chkshiftlist.DataBind();

            }
            catch (Exception ex)
            {

            }

        }
        else
        {
            // This path fills departments rather than branches, taking every department from
            // SelectMst_DepartmentList.
            DataTable dt = TelreVo.BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = dt;

            chkdepartmentlist.DataTextField = dt.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dt.Columns[0].ToString();
            chkdepartmentlist.DataBind();

        }

    }

    /// <summary>
    /// Rebuilds the employee list from company, branch, department and designation filters; used
    /// when the department or designation selection changes.
    /// </summary>
    private void fillemployeeDesig()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";
        qry4 = "";
        // Unlike Page_Load, every filter is always present: a "few" option limits it to checked
        // items and otherwise it lists every item currently in that list, so an empty list still
        // yields "in(NULL)" and no employees.
        if (FewCompany.Checked)
        {
            qry1 = " And companyid in(";
            foreach (ListItem IL in chkcompanylist.Items)
            {
                if (IL.Selected)
                {
                    qry1 = qry1 + IL.Value + ",";

                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }
        else
        {
            qry1 = " And companyid in(";
            foreach (ListItem IL in chkcompanylist.Items)
            {
                qry1 = qry1 + IL.Value + ",";

            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }

        if (Allshift1.Checked)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem IL in Chkshiftlist.Items)
            {
                if (IL.Selected)
                {
                    qry2 = qry2 + IL.Value + ",";

                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";

            qry2 = qry2 + ')';
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem IL in Chkshiftlist.Items)
            {
                qry2 = qry2 + IL.Value + ",";

            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";

            qry2 = qry2 + ')';

        }
        if (optfewDesignation.Checked)
        {
            qry3 = "and deptid in(";
            foreach (ListItem IL in chkdepartmentlist.Items)
            {
                if (IL.Selected)
                {
                    qry3 = qry3 + IL.Value + ",";

                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";

            qry3 = qry3 + ')';
        }
        else
        {
            qry3 = "and deptid in(";
            foreach (ListItem IL in chkdepartmentlist.Items)
            {
                qry3 = qry3 + IL.Value + ",";

            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";

            qry3 = qry3 + ')';

        }
        // Designations use the optFewEmployee0 option: checked limits to checked designations,
        // otherwise every listed designation is included.
        if (optFewEmployee0.Checked)
        {
            qry4 = "and DesigID in(";
            foreach (ListItem IL in ChkDesignationList.Items)
            {
                if (IL.Selected)
                {
                    qry4 = qry4 + IL.Value + ",";

                }
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";

            qry4 = qry4 + ')';
        }
        else
        {
            qry4 = "and DesigID in(";
            foreach (ListItem IL in ChkDesignationList.Items)
            {
                qry4 = qry4 + IL.Value + ",";

            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";

            qry4 = qry4 + ')';

        }
        try
        {
            string BranchID = "";

            if (Session["Branch_per"] != null)
            {

                BranchID = Session["Branch_per"].ToString();
                if (BranchID.Length == 0)
                {
                    BranchID = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
            }

            // Branch permission is passed as the @per parameter and split by dbo.SplitString on
            // commas, so "2,5" becomes the rows 2 and 5. This query allows a ReginDate shorter
            // than 8 characters and does not join the salary detail table, unlike fillemployee.
            DataTable ds = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new SqlParameter("@per", BranchID));

            // An empty result clears the list so employees from an earlier selection are not left
            // showing.
            if (ds.Rows.Count > 0)
            {
                chkemployeelist.DataSource = ds;
                chkemployeelist.DataTextField = ds.Columns[1].ToString();
                chkemployeelist.DataValueField = ds.Columns[0].ToString();
                chkemployeelist.DataBind();
            }
            else
            {
                chkemployeelist.Items.Clear();
                chkemployeelist.DataBind();
            }

        }

        catch (Exception ex)
        { }

    }

    /// <summary>
    /// Rebuilds the employee list from company, branch and department filters, using the same row
    /// rules as Page_Load: active, with a salary detail row and an empty ReginDate.
    /// </summary>
    private void fillemployee()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";

        // Each filter either holds the checked items or, when its "few" option is off, every item
        // in the list; an empty list gives "in(NULL)" and so no employees.
        if (FewCompany.Checked)
        {
            qry1 = "And companyid in(";
            foreach (ListItem IL in chkcompanylist.Items)
            {
                if (IL.Selected)
                {
                    qry1 = qry1 + IL.Value + ",";

                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }
        else
        {
            qry1 = "And companyid in(";
            foreach (ListItem IL in chkcompanylist.Items)
            {
                qry1 = qry1 + IL.Value + ",";

            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }

        if (Allshift1.Checked)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem IL in Chkshiftlist.Items)
            {
                if (IL.Selected)
                {
                    qry2 = qry2 + IL.Value + ",";

                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";

            qry2 = qry2 + ')';
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem IL in Chkshiftlist.Items)
            {
                qry2 = qry2 + IL.Value + ",";

            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";

            qry2 = qry2 + ')';

        }
        if (optfewDesignation.Checked)
        {
            qry3 = "and deptid in(";
            foreach (ListItem IL in chkdepartmentlist.Items)
            {
                if (IL.Selected)
                {
                    qry3 = qry3 + IL.Value + ",";

                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";

            qry3 = qry3 + ')';
        }
        else
        {
            qry3 = "and deptid in(";
            foreach (ListItem IL in chkdepartmentlist.Items)
            {
                qry3 = qry3 + IL.Value + ",";

            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";

            qry3 = qry3 + ')';

        }
        // qry4 is fixed to the always-true "e.empid=e.empid " so the "and " before it in the query
        // has a condition, and qry1 here starts with "And" to chain after it.
        qry4 = "";
        qry4 = "e.empid=e.empid ";


        try
        {
            string BranchID = "";

            if (Session["Branch_per"] != null)
            {

                BranchID = Session["Branch_per"].ToString();
                if (BranchID.Length == 0)
                {
                    BranchID = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
            }

            // The branch permission goes into the text directly here, so it must be a
            // comma-separated id list such as "0" or "2,5".
            DataTable ds = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select e.empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee  e ,dbo.Mst_SalaryDetail s where active=1  and e.empid=s.empid and len(ReginDate)<1 and branchid in(" + BranchID + ") and " + qry4 + qry1 + qry2 + qry3 + " Order By Empname");
            
            if (ds.Rows.Count > 0)
            {
                chkemployeelist.DataSource = ds;
                chkemployeelist.DataTextField = ds.Columns[1].ToString();
                chkemployeelist.DataValueField = ds.Columns[0].ToString();
                chkemployeelist.DataBind();
            }
            else
            {
                chkemployeelist.Items.Clear();
                chkemployeelist.DataBind();
            }

        }

        catch (Exception ex)
        { }

    }
    /// <summary>
    /// With Allshift1 checked, lists departments that have employees in the checked branches;
    /// otherwise lists every department from SelectMst_DepartmentList.
    /// </summary>
    private void Filldepartment()
    {
        string BranchId = "";
        if (Allshift1.Checked)
        {
            qry1 = "BranchID in(";
            foreach (ListItem IL in Chkshiftlist.Items)
            {

                if (IL.Selected)
                {
                    BranchId = BranchId + IL.Value + ",";

                }
            }
            // For checked branches 2 and 5 the text "2,5," becomes "2,5)", and that ")" closes the
            // outer "DeptId in(" of the query below. With no branch checked the text stays empty,
            // the query does not parse, the error is swallowed, and the department list keeps its
            // earlier items.
            if (BranchId.Length > 1)
            {
                BranchId = BranchId.Remove(BranchId.Length - 1);
                BranchId = BranchId + ')';
            }
            try
            {
                DataTable ds3 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Department Where DeptId in(Select DeptId  from Mst_Employee  WHere BranchId in (" + BranchId + ") order by dept_name");
                chkdepartmentlist.DataSource = ds3;
                chkdepartmentlist.DataTextField = ds3.Columns[1].ToString();
                chkdepartmentlist.DataValueField = ds3.Columns[0].ToString();
                chkdepartmentlist.DataBind();
            }
            catch (Exception ex)
            {

            }
        }
        else
        {
            DataTable ds3 = TelreVo.BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = ds3;

            chkdepartmentlist.DataTextField = ds3.Columns[1].ToString();
            chkdepartmentlist.DataValueField = ds3.Columns[0].ToString();
            chkdepartmentlist.DataBind();

        }
    }
    #endregion




    /// <summary>
    /// Collects the selection and hands it to a report viewer through session values and
    /// InsertEmpId; the language chooses which viewer page is opened.
    /// </summary>
    protected void cmdShowReport_Click(object sender, EventArgs e)
    {


        try
        {
            // Persian input in txtdate1 is read by position: year from characters 0 to 3, month
            // from 5 to 6 and day from 8 to 9, then turned into MM/yyyy text in txtdate. Text too
            // short for these positions throws, is swallowed, and txtdate keeps its old value.
            if (Session["language"] == "Persian")
            {
              
                txtdate.Text = Database.getEnglishDate(txtdate1.Text.Substring(0, 4), txtdate1.Text.Substring(5, 2), txtdate1.Text.Substring(8, 2),"MM/yyyy" );
            }
        }
        catch (Exception ex)
        {

        }

        // txtdate must be in MM/yyyy form: month is the first two characters and year the four
        // after the slash; text under seven characters throws here.
        String month = txtdate.Text.Substring(0, 2);
        String year = txtdate.Text.Substring(3, 4);

        qry4 = "";
        // Employee ids are joined with "|" after each one, so ids 4 and 9 give "4|9|"; "few" takes
        // only checked items, otherwise every listed employee is taken.
        if (optFewEmployee.Checked)
        {
            qry4 = "";
            foreach (ListItem IL in chkemployeelist.Items)
            {
                if (IL.Selected)
                {
                    qry4 = qry4 + IL.Value + "|";

                }
            }
            
        }
        else {
            qry4 = "";
            foreach (ListItem IL in chkemployeelist.Items)
            {

                qry4 = qry4 + IL.Value + "|";

            }
            
        }
        // An employee-type login always reports on itself: the list is replaced by its own empid
        // followed by "|".
        if (Session["utype"].ToString() == "emp")
        {
            qry4 = (Session["empid"]).ToString() + "|";
            TelreVo.BusinessObject.InsertEmpId(qry4);
        }
        else
        { 
        TelreVo.BusinessObject.InsertEmpId(qry4);
        }
       
        // The mail check box is passed on to the viewer as "yes" or "no" in session.
        if (CheckBox6.Checked)
        {
            Session["checkmail"] = "yes";
           
        }

        else 
        {
           Session["checkmail"] = "no";
        }

        // Each checked report option writes its name, month and year to session; if several were
        // checked the last one in this order wins, and if none is, ReportName keeps any earlier
        // session value.
        if (RdMonthlyStatement.Checked == true){
            Session["ReportName"] = "RdMonthlyStatement";
            Session["rptfrdt"] = month;
            Session["rpttodt"] = year;
        }
        if (Rdpayslip.Checked == true)
        {
            Session["ReportName"] = "Rdpayslip";
            Session["rptfrdt"] = month;
            Session["rpttodt"] = year;
        }

        if (RdpayslipV.Checked == true)
        {
            Session["ReportName"] = "RdpayslipV";
            Session["rptfrdt"] = month;
            Session["rpttodt"] = year;
        }
        if (RdPfStatement.Checked == true)
        {
            Session["ReportName"] = "RdPfStatement";
            Session["rptfrdt"] = month;
            Session["rpttodt"] = year;
        }
        if (RdEsi.Checked == true)
        {
            Session["ReportName"] = "RdEsi";
            Session["rptfrdt"] = month;
            Session["rpttodt"] = year;
        }
        if (Overtime.Checked == true)
        {
            Session["ReportName"] = "Overtime";
            Session["rptfrdt"] = month;
            Session["rpttodt"] = year;
        }

        // The viewer page is picked by exact language text; a language matching none of these,
        // including a missing one, gets no redirect and the page simply renders again.
        if (Convert.ToString(Session["language"]) == "English")
        {
            Response.Redirect("ReportViewer.aspx");
            return;
        }
        if (Convert.ToString(Session["language"]) == "Norwegian")
        {
            Response.Redirect("Norwegian_ReportViewer.aspx");
            return;
        }
        if (Convert.ToString(Session["language"]) == "Swedish")
        {
            Response.Redirect("Swedish_ReportViewer.aspx");
            return;
        }
        if (Convert.ToString(Session["language"]) == "Danish")
        {
            Response.Redirect("Danish_ReportViewer.aspx");
            return;
        }
        if (Convert.ToString(Session["language"]) == "Thai")
        {
            Response.Redirect("Thai_ReportViewer.aspx");
            return;
        }
        if (Convert.ToString(Session["language"]) == "Persian")
        {
            Response.Redirect("Persian_ReportViewer.aspx");
            return;
        }
        if (Convert.ToString(Session["language"]) == "Arabic")
        {
            Response.Redirect("Arabic_ReportViewer.aspx");
            return;
        }
        if (Convert.ToString(Session["language"]) == "Turkish")
        {
            Response.Redirect("Turkish_ReportViewer.aspx");
            return;
        }
        if (Convert.ToString(Session["language"]) == "Chiness")
        {
            Response.Redirect("ReportViewer_Chinese.aspx");
            return;
        }
        if (Convert.ToString(Session["language"]) == "vietnamese")
        {
            Response.Redirect("ReportViewer_vietnamese.aspx");
            return;
        }
    }
    /// <summary>
    /// Closing returns to welcome.aspx without saving any selection.
    /// </summary>
    protected void btnClose_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");

    }
    /// <summary>
    /// Empty: the date is only read when the report button is clicked.
    /// </summary>
    protected void txtdate_TextChanged1(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Checking it selects all companies and reloads branches from the permitted branch list
    /// ordered by company; unchecking changes nothing.
    /// </summary>
    protected void SelectAllCommany_CheckedChanged(object sender, EventArgs e)
    {
        if (SelectAllCommany.Checked)
        {
            foreach (ListItem IL in chkcompanylist.Items)
            {
                IL.Selected = true;
            }
        }
        if (SelectAllCommany.Checked)
        {
            // Branch permission goes in as the @per parameter split on commas by dbo.SplitString;
            // a null session value becomes an empty string through Convert.ToString.
            DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch where BranchId in(select Item from dbo.SplitString(@per, ',')) order by CompanyID", new SqlParameter("@per", Convert.ToString(Session["Branch_per"])));
            Chkshiftlist.DataSource = dt;
            Chkshiftlist.DataTextField = dt.Columns[1].ToString();
            Chkshiftlist.DataValueField = dt.Columns[0].ToString();
            Chkshiftlist.DataBind();
        }
    }
    protected void FewCompany_CheckedChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Order matters: branches are rebuilt first, then departments, then employees, each step
    /// reading the selections of the lists before it.
    /// </summary>
    protected void chkcompanylist_SelectedIndexChanged(object sender, EventArgs e)
    {
            fillBranch();
            Filldepartment();
            fillemployee();

    }
    /// <summary>
    /// Selects all branches before rebuilding departments and employees so the new lists cover
    /// every branch.
    /// </summary>
    protected void Allshift_CheckedChanged(object sender, EventArgs e)
    {
        if (Allshift.Checked)
        {
            foreach (ListItem IL in Chkshiftlist.Items)
            {
                IL.Selected = true;
            }
        }
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// Switching the branch filter mode only rebuilds employees; departments stay as they were.
    /// </summary>
    protected void Allshift1_CheckedChanged(object sender, EventArgs e)
    {
        fillemployee();
    }
    /// <summary>
    /// A branch selection change rebuilds departments first, then employees from them.
    /// </summary>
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
    /// Department changes rebuild employees with the designation filter included as well.
    /// </summary>
    protected void chkdepartmentlist_SelectedIndexChanged(object sender, EventArgs e)
    {

        fillemployeeDesig();

    }
    /// <summary>
    /// Checking RadioButton1 selects every designation; it does not rebuild the employee list.
    /// </summary>
    protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
    {
        if (RadioButton1.Checked)
        {
            foreach (ListItem IL in ChkDesignationList.Items)
            {
                IL.Selected = true;
            }
        }
    }
    /// <summary>
    /// Toggling between all and few employees enables or disables the employee list and reloads it
    /// with the Page_Load style filters, where each filter is present only when its "few" option is
    /// on.
    /// </summary>
    protected void optAllemployee_CheckedChanged(object sender, EventArgs e)
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";
        if (optFewEmployee.Checked)
        {
            chkemployeelist.Enabled = true;
        }
        if (optAllemployee.Checked)
        {
            chkemployeelist.Enabled = false;
        }
        if (FewCompany.Checked)
        {
            qry1 = "companyid in(";
            foreach (ListItem IL in chkcompanylist.Items)
            {
                if (IL.Selected)
                {
                    qry1 = qry1 + IL.Value + ",";

                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }
        else
        {
            qry1 = "";
        }
        if (Allshift1.Checked)
        {
            qry2 = "and BranchId in(";
            foreach (ListItem IL in Chkshiftlist.Items)
            {
                if (IL.Selected)
                {
                    qry2 = qry2 + IL.Value + ",";

                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";

            qry2 = qry2 + ')';
        }
        else
        {
            qry2 = "";
        }
        if (optfewDesignation.Checked)
        {
            qry3 = "and deptid in(";
            foreach (ListItem IL in chkdepartmentlist.Items)
            {
                if (IL.Selected)
                {
                    qry3 = qry3 + IL.Value + ",";

                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";

            qry3 = qry3 + ')';
        }
        else
        {
            qry3 = "";
        }
        qry4 = "";
        // With no company filter, qry4 supplies the join condition so the WHERE clause has
        // something before qry2 and qry3; with one, qry1 starts the clause on its own.
        if (qry1.Length == 0)
        {
            qry4 = "e.empid=s.empid  ";
        }

        {
            try
            {
                // Unlike the other employee queries, this one has no active, ReginDate or
                // branch-permission condition and uses Distinct because of the join with salary
                // details.
                DataTable ds = TelreVo.BusinessObject.Select_GetQuery("Select Distinct e.empid,LOWER(empname) +'('+Empcode +')'   as Empname    from dbo.mst_employee e ,dbo.Mst_SalaryDetail s where " + qry4 + qry1 + qry2 + qry3 + " And e.empid=s.empid");
                chkemployeelist.DataSource = ds;
                chkemployeelist.DataTextField = ds.Columns[1].ToString();
                chkemployeelist.DataValueField = ds.Columns[0].ToString();
                chkemployeelist.DataBind();
            }
            catch (Exception ex)
            {

            }
        }


    }
    /// <summary>
    /// Designation changes rebuild employees through the same path as department changes.
    /// </summary>
    protected void ChkDesignationList_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployeeDesig();
    }
    /// <summary>
    /// Only enables the list; disabling is done by optAllemployee_CheckedChanged when "all" is
    /// chosen.
    /// </summary>
    protected void optFewEmployee_CheckedChanged(object sender, EventArgs e)
    {
        if (optFewEmployee.Checked)
        {           
                chkemployeelist.Enabled = true;
        }
    }
    protected void chkemployeelist_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Empty: the chosen report type is read only in cmdShowReport_Click.
    /// </summary>
    protected void RdMonthlyStatement_CheckedChanged(object sender, EventArgs e)
    {

    }

    protected void Rdpayslip_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void RdPfStatement_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void RdEsi_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void Overtime_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void RdpayslipV_CheckedChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// CheckBox1 selects or clears every company; it does not rebuild branches, departments or
    /// employees.
    /// </summary>
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox1.Checked)
        {
            foreach (ListItem IL in chkcompanylist.Items)
            {
                IL.Selected = true;
            }
        }
        else
        {
            foreach (ListItem IL in chkcompanylist.Items)
            {
                IL.Selected = false;
            }
        }
    }


    /// <summary>
    /// CheckBox2 selects or clears every branch without reloading the lists that depend on
    /// branches.
    /// </summary>
    protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox2.Checked)
        {
            foreach (ListItem IL in Chkshiftlist.Items)
            {
                IL.Selected = true;
            }
        }
        else
        {
            foreach (ListItem IL in Chkshiftlist.Items)
            {
                IL.Selected = false;
            }
        }
    }

    /// <summary>
    /// CheckBox3 selects or clears every department without reloading employees.
    /// </summary>
    protected void CheckBox3_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox3.Checked)
        {
            foreach (ListItem IL in chkdepartmentlist.Items)
            {
                IL.Selected = true;
            }
        }
        else
        {
            foreach (ListItem IL in chkdepartmentlist.Items)
            {
                IL.Selected = false;
            }
        }
    }

    /// <summary>
    /// CheckBox4 selects or clears every designation without reloading employees.
    /// </summary>
    protected void CheckBox4_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox4.Checked)
        {
            foreach (ListItem IL in ChkDesignationList.Items)
            {
                IL.Selected = true;
            }
        }
        else
        {
            foreach (ListItem IL in ChkDesignationList.Items)
            {
                IL.Selected = false;
            }
        }
    }

    /// <summary>
    /// CheckBox5 selects or clears every employee; this only matters when the "few employees"
    /// option is on, since "all" takes every listed employee anyway.
    /// </summary>
    protected void CheckBox5_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox5.Checked)
        {
            foreach (ListItem IL in chkemployeelist.Items)
            {
                IL.Selected = true;
            }
        }
        else
        {
            foreach (ListItem IL in chkemployeelist.Items)
            {
                IL.Selected = false;
            }
        }
    }
}
