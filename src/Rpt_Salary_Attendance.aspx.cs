/*
 * Runs a monthly or date-range salary process for chosen employees and inserts one paid-salary
 * result for each. On first load the page checks rights, loads localized captions, and fills the
 * company, branch, department, designation and employee lists, limited by the session's company
 * and branch permissions. List and radio events then narrow those lists by rebuilding the SQL
 * filter fragments held in the shared fields qry1 to qry4. cmdShowReport_Click passes on the
 * chosen employee ids and deletes that month's earlier results for them. For each employee it then
 * sums attendance, prorates pay heads by the IsDayRate mode, works out PF, ESI, overtime and TDS,
 * and stores the result with the net pay in words from NUmtoWord.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Text;
using System.IO;
using System.Web.UI.HtmlControls;
using Aspose.Excel;
using System.Xml;
using System.Data.OleDb;

public partial class SalaryProcess : System.Web.UI.Page
{
    /// <summary>
    /// Branch permission list read from Session["Branch_per"]. It is a comma-separated id list
    /// pasted into IN(...) clauses, and an empty value is replaced by "0" so the clause stays valid
    /// SQL.
    /// </summary>
    public string inqry = "", qry4 = "";
    public TimeSpan totaltime;
    public TimeSpan totaltime1;
    /// <summary>
    /// SQL filter fragments shared by the list-filling methods and the process button. Each builder
    /// resets and rebuilds them, so their content reflects only the method that ran last. A "few"
    /// choice with nothing selected yields "in(NULL)", which matches no row.
    /// </summary>
    public string qry1 = "", qry2 = "", qry3 = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (Page.IsPostBack == false)
        {
            // A Database.menutype of "H" gives the full-width fluid layout; any other value gives
            // the fixed-width container.
            if (Database.menutype == "H")
            {
                Salaryprocess.Attributes.Add("class", "container-fluid");
            }
            else
            {
                Salaryprocess.Attributes.Add("class", "container");
            }



            if (Session["language"] != null)
            {
                string lai = ((string)Session["language"]).Trim();


                // Captions come from App_Data/<language>.xml, where the first row of its
                // salaryprocess table holds one column per caption. Setting XmlResolver to null
                // stops the reader from fetching external DTDs or entities named in the file.
                System.Xml.XmlTextReader XmlReads = new System.Xml.XmlTextReader(Server.MapPath("~/App_Data/" + lai + ".xml"));
                XmlReads.XmlResolver = null;
                DataSet ds = new DataSet();
                ds.ReadXml(XmlReads);
                XmlReads.Close();
                // The check only requires that the file produced some table. A file without a
                // salaryprocess table, or without a row in it, still throws on the lookups below.
                if (ds.Tables.Count != 0)
                {
                    lblMonthlySalaryProcess.Text = ds.Tables["salaryprocess"].Rows[0]["lblMonthlySalaryProcess"].ToString();
                    lblSelectMonth.Text = ds.Tables["salaryprocess"].Rows[0]["lblSelectMonth"].ToString();
                    lblForMonth.Text = ds.Tables["salaryprocess"].Rows[0]["lblForMonth"].ToString();
                    lblSelectionBy.Text = ds.Tables["salaryprocess"].Rows[0]["lblSelectionBy"].ToString();
                    lblCompanySelectAllDeSelectAll.Text = ds.Tables["salaryprocess"].Rows[0]["lblcompanySelectAllDeSelectAll"].ToString();
                    lblBranchSelectAllDeSelectAll.Text = ds.Tables["salaryprocess"].Rows[0]["lblbranchSelectAllDeSelectAll"].ToString();
                    lblDepartmentSelectAllDeSelectAll.Text = ds.Tables["salaryprocess"].Rows[0]["lbldeptSelectAllDeSelectAll"].ToString();
                    lblDesignationSelectAllDeSelectAll.Text = ds.Tables["salaryprocess"].Rows[0]["lblDesignationSelectAllDeSelectAll"].ToString();
                    lblEmployeeSelectAllDeSelectAll.Text = ds.Tables["salaryprocess"].Rows[0]["lblemployeeSelectAllDeSelectAll"].ToString();
                    lblAllCompany.Text = ds.Tables["salaryprocess"].Rows[0]["lblAllCompany"].ToString();
                    lblFewCompany.Text = ds.Tables["salaryprocess"].Rows[0]["lblFewCompany"].ToString();
                    lblAllBranch.Text = ds.Tables["salaryprocess"].Rows[0]["lblAllBranch"].ToString();
                    lblFewBranch.Text = ds.Tables["salaryprocess"].Rows[0]["lblFewBranch"].ToString();
                    lblAllDepartment.Text = ds.Tables["salaryprocess"].Rows[0]["lblAllDepartment"].ToString();
                    lblFewDepartment.Text = ds.Tables["salaryprocess"].Rows[0]["lblFewDepartment"].ToString();
                    lblAllDesignation.Text = ds.Tables["salaryprocess"].Rows[0]["lblAllDesignation"].ToString();
                    lblFewDesignation.Text = ds.Tables["salaryprocess"].Rows[0]["lblFewDesignation"].ToString();
                    lblAllemployee.Text = ds.Tables["salaryprocess"].Rows[0]["lblAllemployee"].ToString();
                    lblFewEmployee.Text = ds.Tables["salaryprocess"].Rows[0]["lblFewEmployee"].ToString();
                    cmdShowReport.Text = ds.Tables["salaryprocess"].Rows[0]["cmdShowReport"].ToString();
                    
                    btnClose.Text = ds.Tables["salaryprocess"].Rows[0]["cmdclose"].ToString();
                }
            }

            if (Session["language"] == "Persian")
            {
                txtdate.Visible = false;
                Panel6.Visible = true;
            }
            totaltime = TimeSpan.Parse("00:00:00");
            totaltime1 = TimeSpan.Parse("00:00:00");
            Aspose.Excel.License lic = new Aspose.Excel.License();
            lic.SetLicense((Stream)null);
            // Both text boxes first get today's date as dd/MM/yyyy. The next line then sets
            // txtdate to the first day of the current month, because the literal 01 in the format
            // string is copied as is.
            txttodate.Text = txtdate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            txtdate.Text = txtdate.Text = DateTime.Now.ToString("01/MM/yyyy");
            // CheckRights runs before the login check. It returns at once when uid is missing,
            // which leaves that case to the redirect below. For a logged-in user without the
            // right, CheckRights itself redirects to welcome.aspx.
            CheckRights();
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            string PerCompany = "";
            // Company_per is a comma-separated list of company ids. When it is empty the company
            // list is never bound and has no items.
            if (Session["Company_per"].ToString().Length > 0)
            {
                PerCompany = Session["Company_per"].ToString();
                DataTable dtb = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select Distinct CompanyId,Companyname from dbo.Mst_Company where   CompanyId in(" + PerCompany + ")  order By CompanyId ");
                chkcompanylist.DataSource = dtb;
                chkcompanylist.DataTextField = dtb.Columns[1].ToString();
                chkcompanylist.DataValueField = dtb.Columns[0].ToString();
                chkcompanylist.DataBind();
            }


            // A missing Branch_per is stored as "0" so that later requests and queries see a
            // value. The clause IN(0) then selects only a branch whose id is 0.
            if (Session["Branch_per"] != null)
            {
                inqry = Session["Branch_per"].ToString();

                if (inqry.Length == 0)
                { inqry = "0"; }
            }
            else
            {
                Session["Branch_per"] = "0";
                inqry = "0";
            }

            // The branch list shows only permitted branches, ordered by name. Column 0 is bound as
            // the value and column 1 as the text, as in every list binding on this page.
            String aa = "Select  BranchId,Branch_name from   dbo.Mst_Branch where BranchId in(" + inqry + ") Order By  Branch_Name ";
            DataTable dtb2 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), aa);
            Chkshiftlist.DataSource = dtb2;
            Chkshiftlist.DataTextField = dtb2.Columns[1].ToString();
            Chkshiftlist.DataValueField = dtb2.Columns[0].ToString();
            Chkshiftlist.DataBind();


            // Departments are limited to those that have at least one employee in a permitted
            // branch.
            DataTable dtb3 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_Department  where Deptid in(Select Distinct DeptID  from dbo.mst_employee Where  BranchId in(" + inqry + ")) order by Dept_Name");

            chkdepartmentlist.DataSource = dtb3;
            chkdepartmentlist.DataTextField = dtb3.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dtb3.Columns[0].ToString();
            chkdepartmentlist.DataBind();

            DataTable dtb4 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_designation  order by Desig_name");

            ChkDesignationList.DataSource = dtb4;
            ChkDesignationList.DataTextField = dtb4.Columns[1].ToString();
            ChkDesignationList.DataValueField = dtb4.Columns[0].ToString();
            ChkDesignationList.DataBind();

            qry1 = ""; qry2 = ""; qry3 = "";

            // The employee list can be edited only in the "few employees" mode. In the "all" mode
            // the process button takes every item anyway.
            if (optFewEmployee.Checked == true)
            {
                chkemployeelist.Enabled = true;
            }

            if (optAllemployee.Checked == true)
            {
                chkemployeelist.Enabled = false;
            }

            // On first load nothing in chkcompanylist is selected yet, so a checked FewCompany
            // gives "companyid in(NULL)". Trace: with items 1 and 3 selected the result is
            // "companyid in(1,3)", because the trailing comma is removed before the closing
            // bracket.
            if (FewCompany.Checked == true)
            {
                qry1 = "companyid in(";
                foreach (System.Web.UI.WebControls.ListItem li in chkcompanylist.Items)
                {
                    if (li.Selected == true)
                    {
                        qry1 = qry1 + li.Value + ",";
                    }
                }
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 += ")";
            }
            else
            {
                qry1 = "";
            }
            // The branch fragment starts with "and", unlike the company fragment, because it is
            // appended after it in the query.
            if (Allshift1.Checked == true)
            {
                qry2 = "and BranchID in(";
                foreach (System.Web.UI.WebControls.ListItem li in Chkshiftlist.Items)
                {
                    if (li.Selected == true)
                    {
                        qry2 = qry2 + li.Value + ",";
                    }
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 += ")";
            }
            else
            {
                qry2 = "";
            }
            if (optfewDesignation.Checked == true)
            {


                qry3 = "and deptid in(";
                foreach (System.Web.UI.WebControls.ListItem li in chkdepartmentlist.Items)
                {
                    if (li.Selected == true)
                    {
                        qry3 = qry3 + li.Value + ",";
                    }
                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 += ")";
            }
            else
            {
                qry3 = "";
            }

            qry4 = "";
            // When no filter was built, the always-true "e.empid=e.empid" fills the slot after the
            // query's trailing "and", which keeps the SQL complete.
            if (qry1.Length == 0 && qry2.Length == 0 && qry3.Length == 0)
            {
                qry4 = "e.empid=e.empid ";
            }


            {
                try
                {
                    if (Session["Branch_per"] != null)
                    {
                        inqry = Session["Branch_per"].ToString();

                        if (inqry.Length == 0)
                        { inqry = "0"; }
                    }
                    else
                    {
                        Session["Branch_per"] = "0";

                    }

                    // Lists active employees that have a salary-detail row and an empty ReginDate.
                    // LEN of a NULL ReginDate is NULL, so such rows fail the comparison and are
                    // left out. Names are lower-cased for display. Any query error is swallowed,
                    // and the list then stays empty.
                    DataTable FillEmp = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select e.empid,LOWER(empname)   as Empname   from dbo.mst_employee  e ,dbo.Mst_SalaryDetail s where active=1  and e.empid=s.empid and len(ReginDate)<1 and branchid in(" + inqry + ") and " + qry1 + qry2 + qry3 + qry4 + " Order By Empname");
                    chkemployeelist.DataSource = FillEmp;
                    chkemployeelist.DataTextField = FillEmp.Columns[1].ToString();
                    chkemployeelist.DataValueField = FillEmp.Columns[0].ToString();
                    chkemployeelist.DataBind();



                }
                catch (Exception ex)
                {

                }
            }
        }//End of !is post back

    }
    /// <summary>
    /// Selects every item in each list whose "all" option is checked: companies, branches,
    /// departments, designations and employees.
    /// </summary>
    private void checkall()
    {
        if (SelectAllCommany.Checked == true)
        {
            foreach (System.Web.UI.WebControls.ListItem li in chkcompanylist.Items)
            {
                li.Selected = true;
            }
        }
        if (Allshift.Checked == true)
        {
            foreach (System.Web.UI.WebControls.ListItem li in Chkshiftlist.Items)
            {
                li.Selected = true;
            }
        }
        if (AllDesignation.Checked == true)
        {
            foreach (System.Web.UI.WebControls.ListItem li in chkdepartmentlist.Items)
            {
                li.Selected = true;
            }
        }
        if (RadioButton1.Checked == true)
        {
            foreach (System.Web.UI.WebControls.ListItem li in ChkDesignationList.Items)
            {
                li.Selected = true;
            }
        }
        if (optAllemployee.Checked == true)
        {
            foreach (System.Web.UI.WebControls.ListItem li in chkemployeelist.Items)
            {
                li.Selected = true;
            }
        }
    }

    /// <summary>
    /// Grants access only when right 35 appears in the user's permission list. In every other case,
    /// including a failed lookup whose exception is swallowed, the request is redirected to
    /// welcome.aspx.
    /// </summary>
    private void CheckRights()
    {
        DataTable dt;
        String Per = "";
        bool hasRight = false;
        if (Session["uid"] == null)
        { return; }
        try
        {
            // The uid "emp" gets a fixed permission list. Any other uid is looked up in Mst_user,
            // and its per column is used.
            if (Session["uid"].ToString() != "emp")
            {
                dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim() + "");
                Per = dt.Rows[0]["per"].ToString();
            }
            else
            {
                Per = "21,42,43,52,27";
            }
            String token = "";
            int rightId = 35;
            // Splits the list by hand. Characters build up a token until a comma is reached; the
            // token is then tested against rightId and cleared. Trace: "12,35," tests 12, then
            // tests 35 and sets hasRight.
            foreach (char c in Per)
            {
                if (c.ToString() == ",")
                {

                    int pid;
                    if (int.TryParse(token, out pid) && rightId == pid)
                    { hasRight = true; }
                    token = "";

                }
                else
                {
                    // Trim drops spaces, so "12, 35," still yields the tokens 12 and 35.
                    token += c.ToString().Trim();
                }
            }
        }
        catch (Exception ex)
        { }
        if (hasRight != true)
        { Response.Redirect("welcome.aspx"); }

    }
    /// <summary>
    /// With FewCompany checked, rebinds the branch list to the branches of the selected companies,
    /// or to none when no company is selected. Otherwise the branches are left alone and the
    /// department list is reloaded from TelreVo.BusinessObject.
    /// </summary>
    private void fillBranch()
    {
        if (FewCompany.Checked == true)
        {
            qry1 = "CompanyID in(";
            foreach (System.Web.UI.WebControls.ListItem li in chkcompanylist.Items)
            {
                if (li.Selected == true)
                {
                    qry1 = qry1 + li.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 += ")";
            // A failing query is swallowed, and the branch list keeps its previous items.
            try
            {
                DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch Where  (" + qry1 + ") Order by  Branch_Name");
                Chkshiftlist.DataSource = dt;
                Chkshiftlist.DataTextField = dt.Columns[1].ToString();
                Chkshiftlist.DataValueField = dt.Columns[0].ToString();
                Chkshiftlist.DataBind();
            }
            catch (Exception ex)
            { }
        }
        else
        {

            DataTable dt = TelreVo.BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = dt;
            chkdepartmentlist.DataTextField = dt.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dt.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }
    }
    /// <summary>
    /// Rebuilds the employee list from four filters. For company, branch, department and
    /// designation, the "few" option uses only selected items, and the other option uses every item
    /// currently in that list, so an empty list gives in(NULL) and no employees. Unlike
    /// fillemployee, it adds the designation filter, reads only mst_employee, takes distinct rows
    /// and accepts a ReginDate shorter than 8 characters.
    /// </summary>
    private void fillemployeeDesig()
    {
        qry1 = ""; qry2 = ""; qry3 = ""; qry4 = "";
        if (FewCompany.Checked == true)
        {
            // Each fragment starts with "And"/"and" because all four are appended after the branch
            // permission clause.
            qry1 = " And companyid in(";
            foreach (System.Web.UI.WebControls.ListItem li in chkcompanylist.Items)
            {
                if (li.Selected == true)
                {
                    qry1 = qry1 + li.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 += ")";
        }
        else
        {
            qry1 = " And companyid in(";
            foreach (System.Web.UI.WebControls.ListItem li in chkcompanylist.Items)
            {
                qry1 = qry1 + li.Value + ",";
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 += ")";
        }


        if (Allshift1.Checked == true)
        {
            qry2 = "and BranchID in(";
            foreach (System.Web.UI.WebControls.ListItem li in Chkshiftlist.Items)
            {
                if (li.Selected == true)
                {
                    qry2 = qry2 + li.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 += ")";
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (System.Web.UI.WebControls.ListItem li in Chkshiftlist.Items)
            {
                qry2 = qry2 + li.Value + ",";
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 += ")";
        }
        if (optfewDesignation.Checked == true)
        {
            qry3 = "and deptid in(";
            foreach (System.Web.UI.WebControls.ListItem li in chkdepartmentlist.Items)
            {
                if (li.Selected == true)
                {
                    qry3 = qry3 + li.Value + ",";
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 += ")";
        }
        else
        {
            qry3 = "and deptid in(";
            foreach (System.Web.UI.WebControls.ListItem li in chkdepartmentlist.Items)
            {
                qry3 = qry3 + li.Value + ",";
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 += ")";
        }
        if (optFewEmployee0.Checked == true)
        {
            qry4 = "and DesigID in(";
            foreach (System.Web.UI.WebControls.ListItem li in ChkDesignationList.Items)
            {
                if (li.Selected == true)
                {
                    qry4 = qry4 + li.Value + ",";
                }
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 += ")";
        }
        else
        {
            qry4 = "and DesigID in(";
            foreach (System.Web.UI.WebControls.ListItem li in ChkDesignationList.Items)
            {
                qry4 = qry4 + li.Value + ",";
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 += ")";
        }
        {
            try
            {
                // This local inqry hides the field. When Session has no Branch_per it stays empty
                // and is passed as is.
                string inqry = "";
                if (Session["Branch_per"] != null)
                {
                    inqry = Session["Branch_per"].ToString();

                    if (inqry.Length == 0)
                    { inqry = "0"; }
                }
                else
                {
                    Session["Branch_per"] = "0";
                }


                // The permission list goes in as the single parameter @per and is split on commas
                // inside the query by dbo.SplitString. The four fragments are then appended in
                // order.
                DataTable FillEmp = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,LOWER(empname)   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new SqlParameter("@per", inqry));
                // With no rows the list is cleared, so employees from an earlier filter are no
                // longer offered.
                if (FillEmp.Rows.Count > 0)
                {
                    chkemployeelist.DataSource = FillEmp;
                    chkemployeelist.DataTextField = FillEmp.Columns[1].ToString();
                    chkemployeelist.DataValueField = FillEmp.Columns[0].ToString();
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
    }
    /// <summary>
    /// Uses the same company, branch and department filters as fillemployeeDesig, but no
    /// designation filter. Employees must have a Mst_SalaryDetail row and an empty ReginDate, and
    /// the permission list is pasted straight into the IN clause.
    /// </summary>
    private void fillemployee()
    {
        qry1 = ""; qry2 = ""; qry3 = "";
        if (FewCompany.Checked == true)
        {
            qry1 = "And companyid in(";
            foreach (System.Web.UI.WebControls.ListItem li in chkcompanylist.Items)
            {
                if (li.Selected == true)
                {
                    qry1 = qry1 + li.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 += ")";
        }
        else
        {
            qry1 = "And companyid in(";
            foreach (System.Web.UI.WebControls.ListItem li in chkcompanylist.Items)
            {
                qry1 = qry1 + li.Value + ",";
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 += ")";
        }


        if (Allshift1.Checked == true)
        {
            qry2 = "and BranchID in(";
            foreach (System.Web.UI.WebControls.ListItem li in Chkshiftlist.Items)
            {
                if (li.Selected == true)
                {
                    qry2 = qry2 + li.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 += ")";
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (System.Web.UI.WebControls.ListItem li in Chkshiftlist.Items)
            {
                qry2 = qry2 + li.Value + ",";
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 += ")";
        }
        if (optfewDesignation.Checked == true)
        {
            qry3 = "and deptid in(";
            foreach (System.Web.UI.WebControls.ListItem li in chkdepartmentlist.Items)
            {
                if (li.Selected == true)
                {
                    qry3 = qry3 + li.Value + ",";
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 += ")";
        }
        else
        {
            qry3 = "and deptid in(";
            foreach (System.Web.UI.WebControls.ListItem li in chkdepartmentlist.Items)
            {
                qry3 = qry3 + li.Value + ",";
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 += ")";
        }
        // There is no fourth filter here. qry4 is cleared so the shared field adds nothing to the
        // query.
        qry4 = "";
        {
            try
            {
                string inqry = "";
                if (Session["Branch_per"] != null)
                {
                    inqry = Session["Branch_per"].ToString();

                    if (inqry.Length == 0)
                    { inqry = "0"; }
                }
                else
                {
                    Session["Branch_per"] = "0";
                }


                DataTable FillEmp = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select e.empid,LOWER(empname)   as Empname   from dbo.mst_employee  e ,dbo.Mst_SalaryDetail s where active=1  and e.empid=s.empid and len(ReginDate)<1 and branchid in(" + inqry + ") " + qry1 + qry2 + qry3 + qry4 + " Order By Empname");
                if (FillEmp.Rows.Count > 0)
                {
                    chkemployeelist.DataSource = FillEmp;
                    chkemployeelist.DataTextField = FillEmp.Columns[1].ToString();
                    chkemployeelist.DataValueField = FillEmp.Columns[0].ToString();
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
    }
    /// <summary>
    /// With Allshift1 checked, rebinds the departments to those with employees in the selected
    /// branches. Otherwise it reloads the full department list from TelreVo.BusinessObject.
    /// </summary>
    private void Filldepartment()
    {
        string rr = "";
        if (Allshift1.Checked == true)
        {
            qry1 = "BranchID in(";
            foreach (System.Web.UI.WebControls.ListItem li in Chkshiftlist.Items)
            {
                if (li.Selected == true)
                {
                    rr = rr + li.Value + ",";
                }
            }
            // rr ends with the closing bracket of the inner "BranchId in (", and the literal ")"
            // after it closes "DeptId in(". Trace: branches 4 and 7 give "4,7)" and so "BranchId
            // in (4,7)) order by dept_name". With nothing selected rr stays empty, the SQL fails,
            // the error is swallowed and the department list is unchanged.
            if (rr.Length > 1)
            {
                rr = rr.Remove(rr.Length - 1);
                rr += ")";
            }
            try
            {
                DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Department Where DeptId in(Select DeptId  from Mst_Employee  WHere BranchId in (" + rr + ") order by dept_name");
                chkdepartmentlist.DataSource = dt;
                chkdepartmentlist.DataTextField = dt.Columns[1].ToString();
                chkdepartmentlist.DataValueField = dt.Columns[0].ToString();
                chkdepartmentlist.DataBind();
            }
            catch (Exception ex)
            { }
        }
        else
        {

            DataTable dt = TelreVo.BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = dt;
            chkdepartmentlist.DataTextField = dt.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dt.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }
    }


    /// <summary>
    /// Processes salary for the listed employees for one month, either by calendar month
    /// (rdmonthly) or over a from/to range. The month's earlier rows for those employees are
    /// deleted first. Then one row per employee is inserted through InsertTran_PaidSalaryDetail and
    /// updated with OT hours and loan name, and that month's loan instalments are marked paid.
    /// </summary>
    protected void cmdShowReport_Click(object sender, EventArgs e)
    {

        try
        {
            // In Persian mode, txtdate1 is read as year at 0-3, month at 5-6 and day at 8-9, and
            // Database.getEnglishDate turns it into dd/MM/yyyy in txtdate. A short or malformed
            // text is swallowed, and txtdate keeps its value.
            if (Session["language"] == "Persian")
            {


                txtdate.Text = Database.getEnglishDate(txtdate1.Text.Substring(0, 4), txtdate1.Text.Substring(5, 2), txtdate1.Text.Substring(8, 2), "dd/MM/yyyy");

            }
        }
        catch (Exception ex)
        {
        }
        try
        {

            // Adds TourAmt to MSt_employee and sets it to 0 for everyone. Both statements share
            // one try, so once the column exists the ALTER throws and the UPDATE is skipped.
            // Stored TourAmt values therefore survive later runs.
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "alter  table  MSt_employee Add TourAmt varchar(10)  ");
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "update  MSt_employee set  TourAmt=0 ");




        }
        catch (Exception ex)
        { }

        string monthNo = "";
        string yearNo = "";
        // Month and year come from txtfromdates as dd/MM/yyyy, with the month at 3-4 and the year
        // at 6-9. In monthly mode txtfromdates is empty because rdmonthly clears it, so Substring
        // throws and the catch reads both from txtdate.
        try
        {
            monthNo = txtfromdates.Text.Substring(3, 2);
            yearNo = txtfromdates.Text.Substring(6, 4);
        }
        catch (Exception ex)
        {
            monthNo = txtdate.Text.Substring(3, 2);
            yearNo = txtdate.Text.Substring(6, 4);
        }
        qry4 = "";
        // Builds a pipe-terminated id list such as "12|15|", from the selected items or, in the
        // all-employees mode, from every item. It goes to InsertEmpId before the queries below
        // read the temp employee table.
        if (optFewEmployee.Checked == true)
        {
            qry4 = "";

            foreach (System.Web.UI.WebControls.ListItem li in chkemployeelist.Items)
            {
                if (li.Selected == true)
                { qry4 = qry4 + li.Value + '|'; }
            }
        }
        else
        {
            qry4 = "";
            foreach (System.Web.UI.WebControls.ListItem li in chkemployeelist.Items)
            {
                qry4 = qry4 + li.Value + '|';
            }
        }
        TelreVo.BusinessObject.InsertEmpId(qry4);



        // Periodic mode needs both dates to be at least 8 characters long. These checks run after
        // InsertEmpId, so a rejected request has already passed the id list.
        if (rdmonthly.Checked == false && txtfromdates.Text.Length < 8)
        {
            Page.RegisterStartupScript("vv", "<script>alert('Message: Please select from Date')</script>"); return;
        }
        if (rdmonthly.Checked == false && txttodates.Text.Length < 8)
        {
            Page.RegisterStartupScript("vv", "<script>alert('Message: Please select to Date')</script>"); return;
        }
        string con = System.Web.HttpContext.Current.Session["con"].ToString();
        // Deleting the month's earlier rows for these employees lets the process be rerun; the
        // inserts below recreate them.
        Database.ExecuteText(con, "Delete  from [Tran_PaidSalaryDetail] Where Empid in(Select Empid from [Temp_EmpId]) And Monthno=" + Convert.ToInt32(monthNo) + " ANd YEarno=" + Convert.ToInt32(yearNo) + "");


        // Selects the employees to process: active, in the temp id table, and joined to their
        // salary detail and shift, ordered by employee code. An employee without a
        // Mst_SalaryDetail row or a matching shift drops out of the join.
        DataTable dtbemployee1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), " select b.*,c.shiftduration ,a.TourAmt  from Mst_Employee a,dbo.Mst_SalaryDetail b,Mst_Shift C ,TEmp_empid  t where a.active=1 and a.EmpId=b.Empid and a.shiftid=c.shiftid  And a.empid=t.empid order by a.empcode   ");

        int abc = 0;
        {
            for (abc = 0; abc < dtbemployee1.Rows.Count; abc++)
            {
                DataTable dtb = null;
                DataTable dtb1 = null;
                // Monthly mode sums attendance by calendar month and year. An aggregate without
                // GROUP BY returns exactly one row, and isnull turns a month with no attendance
                // into zeros.
                if (rdmonthly.Checked == true)
                {
                    dtb = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), " select isnull(sum(HoursWorked),0) as HoursWorked,isnull(sum(otduration),0) as OTMintus,isnull(sum(Presentvalue),0) as Present,isnull(sum(absentvalue),0) as Absent, isnull(sum(Wo_Value),0) as Weekoff,isnull(sum(Holiday_Value),0) as Holiday,isnull(sum(LeaveAmount),0) as Leave      from Tran_Attendance where empid =" + decimal.Parse(dtbemployee1.Rows[abc]["empid"].ToString()) + " and month(dateoffice)=" + Convert.ToInt32(monthNo) + " and year(dateoffice) =" + Convert.ToInt32(yearNo) + "  ");
                    // TR leave is summed on its own because it feeds the tour amount below.
                    dtb1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), " select isnull(sum(LeaveAmount),0) as Leave      from Tran_Attendance where LeaveCOde= 'TR'  and  empid =" + decimal.Parse(dtbemployee1.Rows[abc]["empid"].ToString()) + " and month(dateoffice)=" + Convert.ToInt32(monthNo) + " and year(dateoffice) =" + Convert.ToInt32(yearNo) + "  ");

                }
                else
                {
                    // These repeat the checks made before the loop, and they return from the whole
                    // method if reached.
                    if (txtfromdates.Text.Length < 8)
                    {
                        Page.RegisterStartupScript("vv", "<script>window.open('Message: Please select from Date')</script>"); return;
                    }
                    if (txttodates.Text.Length < 8)
                    {
                        Page.RegisterStartupScript("vv", "<script>window.open('Message: Please select to Date')</script>"); return;
                    }
                    string st = "";
                    string enddate = "";
                    // Dates go from dd/MM/yyyy to yyyyMMdd. Style 112 gives dateoffice the same
                    // form, so BETWEEN on the strings follows date order and includes both end
                    // days.
                    st = txtfromdates.Text.Substring(6, 4) + txtfromdates.Text.Substring(3, 2) + txtfromdates.Text.Substring(0, 2);
                    enddate = txttodates.Text.Substring(6, 4) + txttodates.Text.Substring(3, 2) + txttodates.Text.Substring(0, 2);

                    dtb = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), " select isnull(sum(HoursWorked),0) as HoursWorked,isnull(sum(otduration),0) as OTMintus,isnull(sum(Presentvalue),0) as Present,isnull(sum(absentvalue),0) as Absent, isnull(sum(Wo_Value),0) as Weekoff,isnull(sum(Holiday_Value),0) as Holiday,isnull(sum(LeaveAmount),0) as Leave      from Tran_Attendance where empid =" + decimal.Parse(dtbemployee1.Rows[abc]["empid"].ToString()) + " and convert(char(10),dateoffice,112) between '" + st.Replace("'", "''") + "' and  '" + enddate.Replace("'", "''") + "'  ");
                    // The TR leave sum still uses monthNo and yearNo, not the from/to range.
                    dtb1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), " select isnull(sum(LeaveAmount),0) as Leave      from Tran_Attendance where  LeaveCOde= 'TR' and  empid =" + decimal.Parse(dtbemployee1.Rows[abc]["empid"].ToString()) + " and month(dateoffice)=" + Convert.ToInt32(monthNo) + " and year(dateoffice) =" + Convert.ToInt32(yearNo) + "  ");
                }
                // The aggregate query above always returns a row, so every employee reaches the
                // calculation.
                if (dtb.Rows.Count > 0)
                {
                    // Loan instalments dated in the processed month. Their amounts replace FDed5
                    // as the tenth fixed deduction.
                    DataTable dtb2 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select TranID,COnvert(char(10),t.On_Date,101) as Date,t.Amount ,t.LoanId ,l.loan_Name,l.loan_type from Loan_Transaction t ,mst_loan l Where l.loanid=t.loanId ANd  t.Empid=" + dtbemployee1.Rows[abc]["empid"].ToString().Trim() + " And Month(t.On_Date)=" + monthNo + "  And year(t.On_Date)=" + yearNo + " ");
                    int Month = 0;
                    int year = 0;
                    int inmonth = 0;
                    string lname = "";
                    decimal prsdays = 0;
                    decimal Absdays = 0;
                    decimal Woday = 0;
                    decimal Hday = 0;
                    decimal totworkdays;
                    decimal Ldays;
                    decimal Add1 = 0;
                    decimal Add2 = 0;
                    decimal Add3 = 0;
                    decimal Add4 = 0;
                    decimal Add5 = 0;
                    decimal sub1 = 0;
                    decimal sub2 = 0;
                    decimal sub3 = 0;
                    decimal sub4 = 0;
                    decimal sub5 = 0;
                    decimal Fed1 = 0;
                    decimal Fed2 = 0;
                    decimal Fed3 = 0;
                    decimal Fed4 = 0;
                    decimal Fed5 = 0;
                    decimal pf = 0;
                    decimal epf = 0;
                    decimal esi = 0;
                    decimal Fpf = 0;
                    decimal shifttime;
                    decimal totalOT;
                    decimal Totalbonus = 0;
                    decimal Ahd6 = 0;
                    decimal Ahd7 = 0;
                    decimal Ahd8 = 0;
                    decimal Ahd9 = 0;
                    decimal Ahd10 = 0;
                    decimal Fed6 = 0;
                    decimal Fed7 = 0;
                    decimal Fed8 = 0;
                    decimal Fed9 = 0;
                    decimal Fed10 = 0;

                    decimal Tourday = 0;

                    Month = Convert.ToInt32(monthNo);
                    year = Convert.ToInt32(yearNo);
                    // Calendar days in the processed month, such as 30 or 31, used to prorate
                    // monthly rates.
                    inmonth = DateTime.DaysInMonth(year, Month);

                    // The tour amount is TourAmt times the TR leave days, e.g. 500 × 2 = 1000. A
                    // null or non-numeric value leaves it at 0.
                    try
                    { Tourday = decimal.Parse(dtbemployee1.Rows[abc]["TourAmt"].ToString()) * decimal.Parse(dtb1.Rows[0]["Leave"].ToString()); }
                    catch (Exception ex)
                    { }

                    // Each attendance total falls back to 0 when it cannot be parsed.
                    try
                    {

                        prsdays = decimal.Parse(dtb.Rows[0]["present"].ToString());
                    }
                    catch (Exception ex)
                    {
                        prsdays = 0;
                    }

                    try
                    {

                        Absdays = decimal.Parse(dtb.Rows[0]["Absent"].ToString());
                    }
                    catch (Exception ex)
                    {
                        Absdays = 0;
                    }
                    try
                    {

                        Woday = decimal.Parse(dtb.Rows[0]["WeekOff"].ToString());
                    }
                    catch (Exception ex)
                    {
                        Woday = 0;
                    }
                    try
                    {

                        Hday = decimal.Parse(dtb.Rows[0]["Holiday"].ToString());
                    }
                    catch (Exception ex)
                    {
                        Hday = 0;
                    }

                    // Totalbonus holds the summed HoursWorked. It is the time base in mode 3 and
                    // the first part of the OTHours text.
                    try
                    { Totalbonus = decimal.Parse(dtb.Rows[0]["HoursWorked"].ToString()); }
                    catch (Exception ex)
                    {
                        Totalbonus = 0;
                    }

                    try
                    {
                        totalOT = decimal.Parse(dtb.Rows[0]["otmintus"].ToString());
                    }
                    catch (Exception ex)
                    {
                        totalOT = 0;
                    }

                    try
                    {
                        Ldays = decimal.Parse(dtb.Rows[0]["Leave"].ToString());
                    }
                    catch (Exception ex)
                    {
                        Ldays = 0;
                    }


                    // Paid days are present + week-off + holiday + leave, e.g. 20 + 4 + 1 + 2 =
                    // 27.
                    totworkdays = prsdays + Woday + Hday + Ldays;

                    // Addition1-10 and sub1-5 are rates from Mst_SalaryDetail. Each must parse as
                    // a decimal; otherwise the exception leaves this method, and the employees
                    // after this one are not processed.
                    Add1 = decimal.Parse(dtbemployee1.Rows[abc]["Addition1"].ToString());
                    Add2 = decimal.Parse(dtbemployee1.Rows[abc]["Addition2"].ToString());
                    Add3 = decimal.Parse(dtbemployee1.Rows[abc]["Addition3"].ToString());
                    Add4 = decimal.Parse(dtbemployee1.Rows[abc]["Addition4"].ToString());
                    Add5 = decimal.Parse(dtbemployee1.Rows[abc]["Addition5"].ToString());
                    Ahd6 = decimal.Parse(dtbemployee1.Rows[abc]["Addition6"].ToString());
                    Ahd7 = decimal.Parse(dtbemployee1.Rows[abc]["Addition7"].ToString());
                    Ahd8 = decimal.Parse(dtbemployee1.Rows[abc]["Addition8"].ToString());
                    Ahd9 = decimal.Parse(dtbemployee1.Rows[abc]["Addition9"].ToString());
                    Ahd10 = decimal.Parse(dtbemployee1.Rows[abc]["Addition10"].ToString());
                    // A positive tour amount replaces the tenth addition.
                    if (Tourday > 0)
                    {
                        Ahd10 = Tourday;
                    }
                    sub1 = decimal.Parse(dtbemployee1.Rows[abc]["sub1"].ToString());
                    sub2 = decimal.Parse(dtbemployee1.Rows[abc]["sub2"].ToString());
                    sub3 = decimal.Parse(dtbemployee1.Rows[abc]["sub3"].ToString());
                    sub4 = decimal.Parse(dtbemployee1.Rows[abc]["sub4"].ToString());
                    sub5 = decimal.Parse(dtbemployee1.Rows[abc]["sub5"].ToString());
                    // FDed1-4 become Fed6-9, fixed deductions that are never prorated.
                    Fed6 = decimal.Parse(dtbemployee1.Rows[abc]["FDed1"].ToString());
                    Fed7 = decimal.Parse(dtbemployee1.Rows[abc]["FDed2"].ToString());
                    Fed8 = decimal.Parse(dtbemployee1.Rows[abc]["FDed3"].ToString());
                    Fed9 = decimal.Parse(dtbemployee1.Rows[abc]["FDed4"].ToString());
                    // Several instalments in one month are added together, and the stored loan
                    // name is that of the first row.
                    if (dtb2.Rows.Count > 0)
                    {
                        foreach (DataRow lr in dtb2.Rows)
                        {
                            Fed10 += decimal.Parse(lr["Amount"].ToString());
                        }
                        int.Parse(dtb2.Rows[0]["loan_type"].ToString());
                        lname = dtb2.Rows[0]["loan_Name"].ToString();
                    }
                    else
                    {
                        Fed10 = decimal.Parse(dtbemployee1.Rows[abc]["FDed5"].ToString());
                    }
                    pf = decimal.Parse(dtbemployee1.Rows[abc]["pf"].ToString());
                    epf = decimal.Parse(dtbemployee1.Rows[abc]["Epf"].ToString());
                    esi = decimal.Parse(dtbemployee1.Rows[abc]["esi"].ToString());
                    shifttime = decimal.Parse(dtbemployee1.Rows[abc]["Shiftduration"].ToString());

                    //Calculation
                    decimal Eadd1 = 0;
                    decimal Eadd2 = 0;
                    decimal Eadd3 = 0;
                    decimal Eadd4 = 0;
                    decimal Eadd5 = 0;
                    decimal Eadd6 = 0;
                    decimal Eadd7 = 0;
                    decimal Eadd8 = 0;
                    decimal Eadd9 = 0;
                    decimal Eadd10 = 0;


                    decimal GrossA = 0;
                    decimal GrossC = 0;
                    decimal TduA = 0;
                    decimal TduB = 0;
                    decimal TdsB = 0;
                    decimal TdsCal = 0;
                    decimal OTAmt = 0;
                    decimal EesiTot = 0;
                    decimal EpfTot = 0;
                    decimal Pfam = 0;
                    decimal OtTot = 0;
                    decimal FEd2 = 0;


                    // Mode 1 pays a daily rate. Subtracting week-offs and leave leaves present
                    // plus holiday days, and subtracting Hday after it is zeroed removes nothing.
                    // Trace with 20 present, 4 week-off, 1 holiday and 2 leave in a 30-day month:
                    // totworkdays is 21, absent is 30 − 20 = 10, and an Add1 of 800 earns 16800.
                    // Week-off, holiday and leave are stored as 0.
                    if (dtbemployee1.Rows[abc]["IsDayRate"].ToString().Trim() == "1")
                    {

                        totworkdays = totworkdays - (Woday + Ldays);
                        Woday = 0;
                        Hday = 0;
                        Ldays = 0;
                        totworkdays = totworkdays - Hday;

                        Absdays = inmonth - (prsdays + Hday + Ldays);
                        Eadd1 = Add1 * totworkdays;
                        Eadd2 = Add2 * totworkdays;
                        Eadd3 = Add3 * totworkdays;
                        Eadd4 = Add4 * totworkdays;
                        Eadd5 = Add5 * totworkdays;
                        Eadd6 = Ahd6 * totworkdays;
                        Eadd7 = Ahd7 * totworkdays;
                        Eadd8 = Ahd8 * totworkdays;
                        Eadd9 = Ahd9 * totworkdays;
                        // A positive tour amount is paid as is, not multiplied by days.
                        if (Tourday > 0)
                        {
                            Eadd10 = Tourday;
                        }
                        else
                        {
                            Eadd10 = Ahd10 * totworkdays;
                        }
                        Fed1 = sub1 * totworkdays;
                        Fed2 = sub2 * totworkdays;
                        Fed3 = sub3 * totworkdays;
                        Fed4 = sub4 * totworkdays;
                        Fed5 = sub5 * totworkdays;

                    }
                    else if (dtbemployee1.Rows[abc]["IsDayRate"].ToString().Trim() == "2")
                    {
                        // Mode 2 prorates monthly amounts by paid days. An Add1 of 30000 in a
                        // 30-day month with 27 paid days earns 30000 / 30 × 27 = 27000. Additions
                        // 8-10 are paid in full.
                        Eadd1 = (Add1 / inmonth) * totworkdays;
                        Eadd2 = (Add2 / inmonth) * totworkdays;
                        Eadd3 = (Add3 / inmonth) * totworkdays;
                        Eadd4 = (Add4 / inmonth) * totworkdays;
                        Eadd5 = (Add5 / inmonth) * totworkdays;
                        Eadd6 = (Ahd6 / inmonth) * totworkdays;
                        Eadd7 = (Ahd7 / inmonth) * totworkdays;
                        Eadd8 = Ahd8;
                        Eadd9 = Ahd9;
                        Eadd10 = Ahd10;
                        Fed1 = (sub1 / inmonth) * totworkdays;
                        Fed2 = (sub2 / inmonth) * totworkdays;
                        Fed3 = (sub3 / inmonth) * totworkdays;
                        Fed4 = (sub4 / inmonth) * totworkdays;
                        Fed5 = (sub5 / inmonth) * totworkdays;
                    }
                    else if (dtbemployee1.Rows[abc]["IsDayRate"].ToString().Trim() == "3")
                    {
                        // Mode 3 divides each of the first seven rates by 60 and multiplies the
                        // result by the HoursWorked total, e.g. 120 / 60 × 600 = 1200. Additions
                        // 8-10 are paid in full, and sub1-5 are prorated by days as in mode 2.
                        // With any other IsDayRate value, all earnings and Fed1-5 stay 0.
                        Eadd1 = (Add1 / new decimal(60)) * Totalbonus;
                        Eadd2 = (Add2 / new decimal(60)) * Totalbonus;
                        Eadd3 = (Add3 / new decimal(60)) * Totalbonus;
                        Eadd4 = (Add4 / new decimal(60)) * Totalbonus;
                        Eadd5 = (Add5 / new decimal(60)) * Totalbonus;
                        Eadd6 = (Ahd6 / new decimal(60)) * Totalbonus;
                        Eadd7 = (Ahd7 / new decimal(60)) * Totalbonus;
                        Eadd8 = Ahd8;
                        Eadd9 = Ahd9;
                        Eadd10 = Ahd10;
                        Fed1 = (sub1 / inmonth) * totworkdays;
                        Fed2 = (sub2 / inmonth) * totworkdays;
                        Fed3 = (sub3 / inmonth) * totworkdays;
                        Fed4 = (sub4 / inmonth) * totworkdays;
                        Fed5 = (sub5 / inmonth) * totworkdays;
                    }
                    // The ESI base is the sum of prorated earnings whose IsEsi flag is true. A
                    // null flag reads as "" and counts as false.
                    if (dtbemployee1.Rows[abc]["IsEsi1"].ToString() == "True")
                    {
                        EesiTot += Eadd1;
                    }
                    if (dtbemployee1.Rows[abc]["IsEsi2"].ToString() == "True")
                    {
                        EesiTot += Eadd2;
                    }
                    if (dtbemployee1.Rows[abc]["IsEsi3"].ToString() == "True")
                    {
                        EesiTot += Eadd3;
                    }
                    if (dtbemployee1.Rows[abc]["IsEsi4"].ToString() == "True")
                    {
                        EesiTot += Eadd4;
                    }
                    if (dtbemployee1.Rows[abc]["IsEsi5"].ToString() == "True")
                    {
                        EesiTot += Eadd5;
                    }
                    if (dtbemployee1.Rows[abc]["IsEsi6"].ToString() == "True")
                    {
                        EesiTot += Eadd6;
                    }
                    if (dtbemployee1.Rows[abc]["IsEsi7"].ToString() == "True")
                    {
                        EesiTot += Eadd7;
                    }
                    if (dtbemployee1.Rows[abc]["IsEsi8"].ToString() == "True")
                    {
                        EesiTot += Eadd8;
                    }
                    if (dtbemployee1.Rows[abc]["IsEsi9"].ToString() == "True")
                    {
                        EesiTot += Eadd9;
                    }
                    if (dtbemployee1.Rows[abc]["IsEsi10"].ToString() == "True")
                    {
                        EesiTot += Eadd10;
                    }
                    // The PF base is built the same way from the IsPf flags.
                    if (dtbemployee1.Rows[abc]["IsPf1"].ToString() == "True")
                    {
                        EpfTot += Eadd1;
                    }
                    if (dtbemployee1.Rows[abc]["IsPf2"].ToString() == "True")
                    {
                        EpfTot += Eadd2;
                    }
                    if (dtbemployee1.Rows[abc]["IsPf3"].ToString() == "True")
                    {
                        EpfTot += Eadd3;
                    }
                    if (dtbemployee1.Rows[abc]["IsPf4"].ToString() == "True")
                    {
                        EpfTot += Eadd4;
                    }
                    if (dtbemployee1.Rows[abc]["IsPf5"].ToString() == "True")
                    {
                        EpfTot += Eadd5;
                    }
                    if (dtbemployee1.Rows[abc]["IsPf6"].ToString() == "True")
                    {
                        EpfTot += Eadd6;
                    }
                    if (dtbemployee1.Rows[abc]["IsPf7"].ToString() == "True")
                    {
                        EpfTot += Eadd7;
                    }
                    if (dtbemployee1.Rows[abc]["IsPf8"].ToString() == "True")
                    {
                        EpfTot += Eadd8;
                    }
                    if (dtbemployee1.Rows[abc]["IsPf9"].ToString() == "True")
                    {
                        EpfTot += Eadd9;
                    }
                    if (dtbemployee1.Rows[abc]["IsPf10"].ToString() == "True")
                    {
                        EpfTot += Eadd10;
                    }
                    // With IsPfamount true, the fixed PfAmount replaces the computed PF base. A
                    // flag that cannot be parsed is ignored.
                    try
                    {
                        if (bool.Parse(dtbemployee1.Rows[abc]["IsPfamount"].ToString()) == true)
                        {
                            Pfam = decimal.Parse(dtbemployee1.Rows[abc]["PfAmount"].ToString());
                            EpfTot = Pfam;

                        }
                    }
                    catch
                    {
                    }

                    // The overtime base sums the unprorated rates flagged IsOt, not the earned
                    // amounts.
                    if (dtbemployee1.Rows[abc]["IsOt1"].ToString() == "True")
                    {
                        OtTot += Add1;
                    }
                    if (dtbemployee1.Rows[abc]["IsOt2"].ToString() == "True")
                    {
                        OtTot += Add2;
                    }
                    if (dtbemployee1.Rows[abc]["IsOt3"].ToString() == "True")
                    {
                        OtTot += Add3;
                    }
                    if (dtbemployee1.Rows[abc]["IsOt4"].ToString() == "True")
                    {
                        OtTot += Add4;
                    }
                    if (dtbemployee1.Rows[abc]["IsOt5"].ToString() == "True")
                    {
                        OtTot += Add5;
                    }
                    if (dtbemployee1.Rows[abc]["IsOt6"].ToString() == "True")
                    {
                        OtTot += Ahd6;
                    }
                    if (dtbemployee1.Rows[abc]["IsOt7"].ToString() == "True")
                    {
                        OtTot += Ahd7;
                    }
                    if (dtbemployee1.Rows[abc]["IsOt8"].ToString() == "True")
                    {
                        OtTot += Ahd8;
                    }
                    if (dtbemployee1.Rows[abc]["IsOt9"].ToString() == "True")
                    {
                        OtTot += Ahd9;
                    }
                    if (dtbemployee1.Rows[abc]["IsOt10"].ToString() == "True")
                    {
                        OtTot += Ahd10;
                    }
                    decimal OtRate = decimal.Parse(dtbemployee1.Rows[abc]["OtRate"].ToString());





                    // Mode 1 takes PF as a percentage of the PF base, prorated by paid days over
                    // the days in txtdate's month. The second PF figure and ESI are plain
                    // percentages. FEd2 is OtTot / shift duration / 60, and the OT amount is the
                    // summed otduration × FEd2 × OtRate.
                    if (dtbemployee1.Rows[abc]["IsDayRate"].ToString().Trim() == "1")
                    {

                        DateTime entr = DateTime.ParseExact(txtdate.Text, "dd/MM/yyyy", null);

                        int days = DateTime.DaysInMonth(entr.Year, entr.Month);
                        pf = ((EpfTot * pf) / decimal.Parse("100") / days) * totworkdays;
                        epf = (EpfTot * epf) / decimal.Parse("100");
                        esi = (EesiTot * esi) / decimal.Parse("100");
                        // Fpf copies the second PF figure. Both are stored but left out of the
                        // deduction total.
                        Fpf = epf;
                        FEd2 = OtTot / shifttime / new decimal(60);
                        // ESI is rounded up to a whole number using its invariant text: the
                        // integer part plus 1 when the first two decimals are above zero. Trace:
                        // 175.2500 gives 176, while 175.0000 stays 175. With no decimal part, or
                        // only one decimal digit, the catch keeps the integer part.
                        string instr = esi.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        string[] words = instr.Split('.');
                        int aaa = int.Parse(words[0]);
                        try
                        {
                            int acw = int.Parse(words[1].Substring(0, 2));
                            if (acw > 0)
                            {
                                esi = aaa + 1;
                            }
                        }
                        catch (Exception ex)
                        {
                            esi = aaa;
                        }


                        // Deductions are rounded to whole units before summing. TdsB then collects
                        // Fed1-10, PF and ESI.
                        pf = Math.Round(pf, 0);
                        Fed1 = Math.Round(Fed1, 0);
                        Fed2 = Math.Round(Fed2, 0);
                        Fed3 = Math.Round(Fed3, 0);
                        Fed4 = Math.Round(Fed4, 0);
                        Fed5 = Math.Round(Fed5, 0);
                        Fed6 = Math.Round(Fed6, 0);
                        Fed7 = Math.Round(Fed7, 0);
                        Fed8 = Math.Round(Fed8, 0);
                        Fed9 = Math.Round(Fed9, 0);
                        Fed10 = Math.Round(Fed10, 0);
                        TdsB = Fed3 + Fed4 + Fed5 + Fed6 + Fed7 + Fed1 + Fed2 + Fed8 + Fed9 + Fed10 + pf + esi;
                        OTAmt = totalOT * FEd2 * OtRate;
                    }
                    // Mode 2 takes PF as a plain percentage with no day proration. It divides the
                    // overtime base by the days in the month before dividing by shift duration and
                    // 60.
                    if (dtbemployee1.Rows[abc]["IsDayRate"].ToString().Trim() == "2")
                    {
                        DateTime entr = DateTime.ParseExact(txtdate.Text, "dd/MM/yyyy", null);
                        int days = DateTime.DaysInMonth(entr.Year, entr.Month);
                        pf = ((EpfTot * pf) / decimal.Parse("100"));
                        epf = (EpfTot * epf) / decimal.Parse("100");
                        esi = (EesiTot * esi) / decimal.Parse("100");
                        Fpf = epf;
                        FEd2 = (OtTot / inmonth) / shifttime / new decimal(60);
                        string instr = esi.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        string[] words = instr.Split('.');
                        int aaa = int.Parse(words[0]);
                        try
                        {
                            int acw = int.Parse(words[1].Substring(0, 2));
                            if (acw > 0)
                            {
                                esi = aaa + 1;
                            }
                        }
                        catch (Exception ex)
                        {
                            esi = aaa;
                        }


                        pf = Math.Round(pf, 0);
                        pf = Math.Round(pf, 0);
                        Fed1 = Math.Round(Fed1, 0);
                        Fed2 = Math.Round(Fed2, 0);
                        Fed3 = Math.Round(Fed3, 0);
                        Fed4 = Math.Round(Fed4, 0);
                        Fed5 = Math.Round(Fed5, 0);
                        Fed6 = Math.Round(Fed6, 0);
                        Fed7 = Math.Round(Fed7, 0);
                        Fed8 = Math.Round(Fed8, 0);
                        Fed9 = Math.Round(Fed9, 0);
                        Fed10 = Math.Round(Fed10, 0);
                        TdsB = Fed3 + Fed4 + Fed5 + Fed6 + Fed7 + Fed1 + Fed2 + Fed8 + Fed9 + Fed10 + pf + esi;
                        OTAmt = totalOT * FEd2 * OtRate;
                    }

                    // Mode 3 prorates PF as mode 1 does, but divides its overtime base only by 60,
                    // with no shift duration.
                    if (dtbemployee1.Rows[abc]["IsDayRate"].ToString().Trim() == "3")
                    {

                        DateTime entr = DateTime.ParseExact(txtdate.Text, "dd/MM/yyyy", null);

                        int days = DateTime.DaysInMonth(entr.Year, entr.Month);
                        pf = ((EpfTot * pf) / decimal.Parse("100") / days) * totworkdays;
                        epf = (EpfTot * epf) / decimal.Parse("100");
                        esi = (EesiTot * esi) / decimal.Parse("100");
                        Fpf = epf;
                        FEd2 = (OtTot) / new decimal(60);
                        string instr = esi.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        string[] words = instr.Split('.');
                        int aaa = int.Parse(words[0]);
                        try
                        {
                            int acw = int.Parse(words[1].Substring(0, 2));
                            if (acw > 0)
                            {
                                esi = aaa + 1;
                            }
                        }
                        catch (Exception ex)
                        {
                            esi = aaa;
                        }


                        pf = Math.Round(pf, 0);
                        Fed1 = Math.Round(Fed1, 0);
                        Fed2 = Math.Round(Fed2, 0);
                        Fed3 = Math.Round(Fed3, 0);
                        Fed4 = Math.Round(Fed4, 0);
                        Fed5 = Math.Round(Fed5, 0);
                        Fed6 = Math.Round(Fed6, 0);
                        Fed7 = Math.Round(Fed7, 0);
                        Fed8 = Math.Round(Fed8, 0);
                        Fed9 = Math.Round(Fed9, 0);
                        Fed10 = Math.Round(Fed10, 0);
                        TdsB = Fed3 + Fed4 + Fed5 + Fed6 + Fed7 + Fed1 + Fed2 + Fed8 + Fed9 + Fed10 + pf + esi;
                        OTAmt = totalOT * FEd2 * OtRate;
                    }




                    // Employees whose IsOverTime is false get no overtime amount or minutes.
                    if (dtbemployee1.Rows[abc]["IsOverTime"].ToString() == "False")
                    {
                        OTAmt = decimal.Zero;
                        totalOT = decimal.Zero;
                    }

                    // Earnings are rounded before the gross total, so the stored parts add up to
                    // GrossC, overtime included.
                    Eadd1 = Math.Round(Eadd1, 0);
                    Eadd2 = Math.Round(Eadd2, 0);
                    Eadd3 = Math.Round(Eadd3, 0);
                    Eadd4 = Math.Round(Eadd4, 0);
                    Eadd5 = Math.Round(Eadd5, 0);
                    Eadd6 = Math.Round(Eadd6, 0);
                    Eadd7 = Math.Round(Eadd7, 0);
                    Eadd8 = Math.Round(Eadd8, 0);
                    Eadd9 = Math.Round(Eadd9, 0);
                    Eadd10 = Math.Round(Eadd10, 0);
                    OTAmt = Math.Round(OTAmt, 0);
                    GrossC = Eadd1 + Eadd2 + Eadd3 + Eadd4 + Eadd5 + Eadd6 + Eadd7 + Eadd8 + Eadd9 + Eadd10 + OTAmt;
                    GrossC = Math.Round(GrossC, 0);
                    TdsB = Math.Round(TdsB, 0);
                    // GrossA is gross minus the deductions gathered so far. TDS below is worked
                    // out from it and added to TdsB only afterwards, so GrossA and its words
                    // exclude TDS.
                    GrossA = GrossC - TdsB;
                    GrossA = Math.Round(GrossA, 0);
                    // TDS applies when net pay reaches one twelfth of tdsamt. Trace: tdsamt 1200
                    // and TdsPer 10 give a threshold of 100. A net of 20000 then gives TdsCal
                    // 2000, so TduA becomes 1200 + 2000 = 3200 and is added to TdsB. Below the
                    // threshold TduA stays 0.
                    if (GrossA >= decimal.Parse(dtbemployee1.Rows[abc]["tdsamt"].ToString()) / decimal.Parse("12"))
                    {
                        TduA = decimal.Parse(dtbemployee1.Rows[abc]["tdsamt"].ToString());
                        TduB = decimal.Parse(dtbemployee1.Rows[abc]["TdsPer"].ToString());
                        TdsCal = (GrossA * decimal.Parse(dtbemployee1.Rows[abc]["TdsPer"].ToString()) / decimal.Parse("100"));
                    }
                    else
                    {
                        TdsCal = decimal.Zero;
                    }
                    // OT minutes become hours.minutes text without padding, so 135 gives "2.15"
                    // and 125 gives "2.5".
                    int Hrs = (int)totalOT % 60;

                    string OTTime = ((int)totalOT / 60).ToString() + "." + Hrs.ToString();
                    string mystring = GrossA.ToString();

                    // Writes net pay in words after converting it through double to int, e.g.
                    // 23456 becomes "Twenty Three Thousand Four Hundred and Fifty Six".
                    string words1 = NUmtoWord(Convert.ToInt32(Convert.ToDouble(mystring)));
                    string entime = "";
                    // OTHours is stored as "HoursWorked,OT minutes", such as "9600,135".
                    try
                    { entime = Totalbonus.ToString() + "," + totalOT.ToString(); }
                    catch (Exception ex)
                    { entime = "0"; }
                    TduA += TdsCal;
                    TdsB += TduA;

                    // The update right after this insert matches on employee, month and year, so
                    // it needs the row inserted here. It sets OTHours and the loan name.
                    TelreVo.BusinessObject.InsertTran_PaidSalaryDetail(decimal.Parse(dtbemployee1.Rows[abc]["empid"].ToString()), Month, year, inmonth, prsdays, Absdays, Woday, Hday, Ldays, totworkdays, Add1, Add2, Add3, Add4, Add5, Ahd6, Ahd7, Ahd8, Ahd9, Ahd10, Eadd1, Eadd2, Eadd3, Eadd4, Eadd5, Eadd6, Eadd7, Eadd8, Eadd9, Eadd10, sub1, sub2, sub3, sub4, sub5, Fed1, Fed2, Fed3, Fed4, Fed5, Fed6, Fed7, Fed8, Fed9, Fed10, pf, epf, Fpf, esi, TduA, TduB, TduA, OTTime, FEd2 * OtRate * new decimal(60), OTAmt, GrossC, TdsB, GrossA, words1);
                    Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Update Tran_PaidSalaryDetail Set OTHours='" + entime + "' ,Loanname='" + lname.Replace("'", "''") + "' Where Empid=" + decimal.Parse(dtbemployee1.Rows[abc]["empid"].ToString()) + " And monthno=" + Month + " And yearno=" + year + "");

                    lname = "";
                    // Instalments of the processed month are marked paid. A failure here is
                    // swallowed after the salary row is already saved.
                    if (dtb2.Rows.Count > 0)
                    {
                        try
                        {

                            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "update   Loan_Transaction Set IsPaid='1'  Where Empid=" + dtbemployee1.Rows[abc]["empid"].ToString() + " And Month(On_Date)=" + monthNo + " And Year(On_Date)=" + yearNo);
                        }
                        catch (Exception ex)
                        { }
                    }
                }
            }
            // The message is shown once after the loop, even when no employee was processed.
            Label2.Text = "Salary Process Complete";
            string csname1 = "<script> alert('Salary Process Complete')</script>";
            this.Page.RegisterStartupScript("vv", csname1);

        }

    }


    /// <summary>
    /// Writes a whole amount in English words using Indian grouping into thousand, lakh and crore.
    /// The number is split into units (0-999), thousands (0-99), lakhs (0-99) and crores. Each
    /// non-zero group, from the highest down, is spelled out and followed by its group name. Zero
    /// returns "Zero", and a negative amount is prefixed with "Minus".
    /// </summary>
    private string NUmtoWord(int amt)
    {
        int revAmt;

        int[] numbers;
        int pos1, pos2, pos3;
        int pos = 0;
        int i;

        StringBuilder result;

        revAmt = amt;
        if (revAmt == 0)
        {
            return "Zero";
        }
        numbers = new int[4];
        result = new StringBuilder();
        if (revAmt < 0)
        {
            result.Append("Minus ");
            revAmt = -revAmt;
        }

        //Al the words in an array
        string[] lowNames = {"", "One ", "Two ", "Three ", "Four ", "Five ", "Six ", 
        "Seven ", "Eight ", "Nine "};
        string[] teens ={"Ten ", "Eleven ", "Twelve ", "Thirteen ", "Fourteen ", 
        "Fifteen ", "Sixteen ", "Seventeen ", "Eighteen ", "Nineteen "};
        string[] tens = {"Twenty ", "Thirty ", "Forty ", "Fifty ", "Sixty ", 
        "Seventy ", "Eighty ", "Ninety "};
        string[] bigs = {"Thousand ", "Lakh ", "Crore "};

        //Get the individual parts
        numbers[0] = revAmt % 1000; /* units */
        // Trace for 1234567: units 567, thousands 1234 − 100 × 12 = 34, lakhs 12 − 100 × 0 = 12,
        // crores 0.
        numbers[1] = revAmt / 1000;
        numbers[2] = revAmt / 100000;
        numbers[1] = numbers[1] - 100 * numbers[2]; /*thousands */
        numbers[3] = revAmt / 10000000; /*crores*/
        numbers[2] = numbers[2] - 100 * numbers[3]; /*lakhs*/

        //Default is to look at units reset if needed
        pos = 0;
        // Finds the highest non-zero group so the spelling starts there; 1234567 starts at lakhs.
        for (i = 3; i > 0; i--)
        {
            if (numbers[i] != 0)
            {
                pos = i;
                break;
            }
        }
        for (i = pos; i >= 0; i--)
        {
            if (numbers[i] != 0)
            {
                // Each group is split into hundreds, tens and units digits, so 567 gives 5, 6 and
                // 7.
                pos1 = numbers[i] % 10; /* units */
                pos2 = numbers[i] / 10;
                pos3 = numbers[i] / 100;
                pos2 = pos2 - 10 * pos3; /* tens */

                if (pos3 > 0)
                {
                    result.Append(lowNames[pos3] + "Hundred ");
                }
                if (pos1 > 0 || pos2 > 0)
                {
                    // "and" is written after a hundred, or before the tens and units of the units
                    // group, so 567 reads "Five Hundred and Sixty Seven".
                    if (pos3 > 0 || i == 0)
                    {
                        result.Append("and ");
                    }
                    // A tens digit of 0 uses the one-to-nine words, 1 uses the teens, and 2 to 9
                    // index tens starting at Twenty. So 34 becomes "Thirty Four" and 12 becomes
                    // "Twelve".
                    if (pos2 == 0)
                    {
                        result.Append(lowNames[pos1]);
                    }
                    else if (pos2 == 1)
                    {
                        result.Append(teens[pos1]);
                    }
                    else
                    {
                        result.Append(tens[pos2 - 2] + lowNames[pos1]);
                    }
                }
                // Groups above units get their name. The full trace of 1234567 reads "Twelve Lakh
                // Thirty Four Thousand Five Hundred and Sixty Seven".
                if (i != 0)
                {
                    result.Append(bigs[i - 1]);
                }
            }
        }
        // TrimEnd drops the trailing space that every word carries.
        return result.ToString().TrimEnd();
    }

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
    protected void SelectAllCommany_CheckedChanged(object sender, EventArgs e)
    {
        if (SelectAllCommany.Checked == true)
        {
            foreach (System.Web.UI.WebControls.ListItem li in chkcompanylist.Items)
            {
                li.Selected = true;
            }
        }

        DataTable dt;

        if (SelectAllCommany.Checked == true)
        {

            dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch where BranchId in(select Item from dbo.SplitString(@per, ',')) order by CompanyID", new SqlParameter("@per", Convert.ToString(Session["Branch_per"])));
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
    /// Branches are rebound first, so the department and employee lists that follow are built from
    /// the new branch list.
    /// </summary>
    protected void chkcompanylist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillBranch();
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// Selects every branch, then narrows the departments and employees to them.
    /// </summary>
    protected void Allshift_CheckedChanged(object sender, EventArgs e)
    {
        if (Allshift.Checked == true)
        {
            foreach (System.Web.UI.WebControls.ListItem li in Chkshiftlist.Items)
            {
                li.Selected = true;
            }
        }
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// Rebuilds the employee list for the new branch option.
    /// </summary>
    protected void Allshift1_CheckedChanged(object sender, EventArgs e)
    {
        fillemployee();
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
    /// A department change rebuilds the employees with all four filters, designation included.
    /// </summary>
    protected void chkdepartmentlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployeeDesig();
    }
    /// <summary>
    /// Selects every designation without reloading any other list.
    /// </summary>
    protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
    {
        if (RadioButton1.Checked == true)
        {
            foreach (System.Web.UI.WebControls.ListItem li in ChkDesignationList.Items)
            {
                li.Selected = true;
            }
        }
    }
    /// <summary>
    /// Repeats the first-load employee query for the current radio and list state. The company
    /// fragment has no leading "and". When it is empty, qry4's always-true "e.empid=e.empid" takes
    /// its place after the query's "and".
    /// </summary>
    protected void optAllemployee_CheckedChanged(object sender, EventArgs e)
    {
        qry1 = ""; qry2 = ""; qry3 = "";
        inqry = Convert.ToString(Session["Branch_per"]);
        if (inqry.Length == 0) { inqry = "0"; }

        if (optFewEmployee.Checked == true)
        {
            chkemployeelist.Enabled = true;
        }

        if (optAllemployee.Checked == true)
        {
            chkemployeelist.Enabled = false;
        }

        if (FewCompany.Checked == true)
        {
            qry1 = "companyid in(";
            foreach (System.Web.UI.WebControls.ListItem li in chkcompanylist.Items)
            {
                if (li.Selected == true)
                {
                    qry1 = qry1 + li.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 += ")";
        }
        else
        {
            qry1 = "";
        }
        if (Allshift1.Checked == true)
        {
            qry2 = "and BranchId in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {
                if (li.Selected == true)
                {
                    qry2 = qry2 + li.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 += ")";
        }
        else
        {
            qry2 = "";
        }
        if (optfewDesignation.Checked == true)
        {


            qry3 = "and deptid in(";
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                if (li.Selected == true)
                {
                    qry3 = qry3 + li.Value + ",";
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 += ")";
        }
        else
        {
            qry3 = "";
        }
        qry4 = "";
        if (qry1.Length == 0)
        {
            qry4 = "e.empid=e.empid  ";
        }
        {
            try
            {

                DataTable FillEmp = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select e.empid,LOWER(empname)   as Empname   from dbo.mst_employee  e ,dbo.Mst_SalaryDetail s where active=1  and e.empid=s.empid and len(ReginDate)<1 and branchid in(" + inqry + ") and " + qry1 + qry4 + qry2 + qry3 + " Order By Empname");

                chkemployeelist.DataSource = FillEmp;
                chkemployeelist.DataTextField = FillEmp.Columns[1].ToString();
                chkemployeelist.DataValueField = FillEmp.Columns[0].ToString();
                chkemployeelist.DataBind();



            }
            catch (Exception ex)
            {

            }
        }
    }
    protected void ChkDesignationList_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployeeDesig();
    }
    /// <summary>
    /// Only enables the list. Switching back to all employees is handled by
    /// optAllemployee_CheckedChanged.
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
    /// <summary>
    /// CheckBox1 to CheckBox5 select or clear every item of the company, branch, department,
    /// designation and employee lists in turn. Unlike the list-change handlers, they reload no
    /// other list.
    /// </summary>
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox1.Checked == true)
        {
            foreach (System.Web.UI.WebControls.ListItem li in chkcompanylist.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (System.Web.UI.WebControls.ListItem li in chkcompanylist.Items)
            {
                li.Selected = false;
            }
        }
    }
    protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox2.Checked == true)
        {
            foreach (System.Web.UI.WebControls.ListItem li in Chkshiftlist.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (System.Web.UI.WebControls.ListItem li in Chkshiftlist.Items)
            {
                li.Selected = false;
            }
        }
    }
    protected void CheckBox3_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox3.Checked == true)
        {
            foreach (System.Web.UI.WebControls.ListItem li in chkdepartmentlist.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (System.Web.UI.WebControls.ListItem li in chkdepartmentlist.Items)
            {
                li.Selected = false;
            }
        }
    }
    protected void CheckBox4_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox4.Checked == true)
        {
            foreach (System.Web.UI.WebControls.ListItem li in ChkDesignationList.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (System.Web.UI.WebControls.ListItem li in ChkDesignationList.Items)
            {
                li.Selected = false;
            }
        }
    }
    protected void CheckBox5_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox5.Checked == true)
        {
            foreach (System.Web.UI.WebControls.ListItem li in chkemployeelist.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (System.Web.UI.WebControls.ListItem li in chkemployeelist.Items)
            {
                li.Selected = false;
            }
        }
    }
    /// <summary>
    /// Periodic mode shows the from/to boxes and hides the month box.
    /// </summary>
    protected void rdPerodic_CheckedChanged(object sender, EventArgs e)
    {
        if (rdPerodic.Checked == true)
        {
            lblForMonth.Visible = false;
            txtdate.Visible = false;
            Label3.Visible = true;
            txtfromdates.Visible = true;
            Label1.Visible = true;
            txttodates.Visible = true;

        }
    }
    /// <summary>
    /// Monthly mode hides the range boxes and clears txtfromdates, which makes cmdShowReport_Click
    /// fall back to txtdate for the month and year.
    /// </summary>
    protected void rdmonthly_CheckedChanged(object sender, EventArgs e)
    {
        if (rdmonthly.Checked == true)
        {
            Label1.Visible = false;
            txttodates.Visible = false;
            lblForMonth.Visible = true;
            txtdate.Visible = true;
            Label3.Visible = false;
            txtfromdates.Visible = false;
            txtfromdates.Text = "";

        }

    }
}
