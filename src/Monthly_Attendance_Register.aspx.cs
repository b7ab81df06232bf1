/*
 * Builds shift rosters for a chosen set of employees. Cascading check lists narrow the choice
 * through companies, branches, departments, designations and employees, and the user builds a
 * comma-separated order of shift codes in lblshiftorder with the add and remove buttons. On first
 * load the page applies language labels, checks the user's rights and binds every list from the
 * permission lists held in session. Selection events rebuild the dependent lists by putting IN
 * filters together in the shared qry1 to qry4 fields. The show button collects employee ids,
 * passes them to TelreVo.BusinessObject.InsertEmpId and runs the chosen generator. The generator
 * reads dbo.Temp_Empid, walks each employee's duty rows from the start date to the end of that
 * year, and rewrites the shift columns of Tran_Attendance by rotating through the order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Web.Services;
using Aspose.Excel;


using DoNetDrive.Core;
using System.Xml;

public partial class Roaster_Shift : System.Web.UI.Page
{
     /// <summary>
     /// Holds the last filter fragment for the employee queries in Page_Load and the fill methods,
     /// and is reused by cmdShowReport_Click as a bar-separated list of employee ids.
     /// </summary>
     public string qry4 = "";
    #region [Place your local declaration here:]

   /// <summary>
   /// Static, so both values are shared by every request and every user of the application rather
   /// than held per page; Page_Load resets them to zero on each first load.
   /// </summary>
   public static TimeSpan totaltime;
   public static TimeSpan totaltime1;
    #endregion
    #region [ This Method Is used To check Access Right :]
    /// <summary>
    /// qry1 to qry3 are instance fields of the page object, so they live for one request only and
    /// are rebuilt from the check lists by each method before they are read.
    /// </summary>
    public string qry1;
    public string qry2;
    public string qry3;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Stops browsers and proxies from caching the page, so each visit goes back to the server
        // and runs the checks in Page_Load again.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        Title = "Transaction-> Shift Roaster";
        if (!IsPostBack)
        {
            // Database.menutype picks the outer layout: H gives the full-width container-fluid
            // class, and any other value gives the fixed-width container class.
            if (Database.menutype == "H")
            {
                roastershift.Attributes.Add("class", "container-fluid");
            }
            else
            {
                roastershift.Attributes.Add("class", "container");
            }
            if (Session["language"] != null)
            {
                string lang = Session["language"].ToString().Trim();
                // Turns the App_Data folder into a full path ending in exactly one separator, so
                // the StartsWith test below cannot match a sibling folder whose name only begins
                // the same way.
                string langDir = Path.GetFullPath(Server.MapPath("~/App_Data/")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string langFile = Path.GetFullPath(Path.Combine(langDir, lang + ".xml"));
                DataSet d = new DataSet();
                // The language file is read only when its resolved path stays inside App_Data; a
                // language value that resolves elsewhere leaves the DataSet with no tables, and
                // the labels keep their markup text.
                if (langFile.StartsWith(langDir, StringComparison.OrdinalIgnoreCase))
                {
                    XmlTextReader r = new XmlTextReader(langFile);
                    // With no resolver set, external entities and DTDs referenced by the file are
                    // not fetched while the DataSet reads it.
                    r.XmlResolver = null;
                    d.ReadXml(r);
                    r.Close();
                }
                // Every caption comes from the first row of the Roaster_Shift table in the
                // language file, one column per control, and the column names must match exactly.
                if (d.Tables.Count != 0)
                {
                    this.lblRosterShiftDetails.Text = d.Tables["Roaster_Shift"].Rows[0]["lblRosterShiftDetails"].ToString();
                    this.Label18.Text = d.Tables["Roaster_Shift"].Rows[0]["shiftpattern"].ToString();
                    this.Label19.Text = d.Tables["Roaster_Shift"].Rows[0]["removepattern"].ToString(); 
                    this.Label1.Text = d.Tables["Roaster_Shift"].Rows[0]["shiftorder"].ToString();
                    this.lbldays0.Text = d.Tables["Roaster_Shift"].Rows[0]["startdate"].ToString();                   
                    this.lblDaily.Text = d.Tables["Roaster_Shift"].Rows[0]["lblDaily"].ToString();
                    this.lblWeekly.Text = d.Tables["Roaster_Shift"].Rows[0]["lblWeekly"].ToString();
                    this.lblBreakMonth.Text = d.Tables["Roaster_Shift"].Rows[0]["lblBreakMonth"].ToString(); 
                    this.lblMonthly.Text = d.Tables["Roaster_Shift"].Rows[0]["lblMonthly"].ToString(); 
                    this.lblcompanySelectAllDeSelectAll.Text = d.Tables["Roaster_Shift"].Rows[0]["lblcompanySelectAllDeSelectAll"].ToString();
                    this.lblbranchSelectAllDeSelectAll.Text = d.Tables["Roaster_Shift"].Rows[0]["lblbranchSelectAllDeSelectAll"].ToString(); 
                    this.lbldeptSelectAllDeSelectAll.Text = d.Tables["Roaster_Shift"].Rows[0]["lbldeptSelectAllDeSelectAll"].ToString(); 
                    this.lblDesignationSelectAllDeSelectAll.Text = d.Tables["Roaster_Shift"].Rows[0]["lblDesignationSelectAllDeSelectAll"].ToString();
                    this.lblewEmployeeSelectAllDeSelectAll.Text = d.Tables["Roaster_Shift"].Rows[0]["lblewEmployeeSelectAllDeSelectAll"].ToString(); 
                    this.lblAllCompany.Text = d.Tables["Roaster_Shift"].Rows[0]["lblAllCompany"].ToString();
                    this.lblFewCompany.Text = d.Tables["Roaster_Shift"].Rows[0]["lblFewCompany"].ToString();
                    this.lblAllBranch.Text = d.Tables["Roaster_Shift"].Rows[0]["lblAllBranch"].ToString();
                    this.lblFewBranch.Text = d.Tables["Roaster_Shift"].Rows[0]["lblFewBranch"].ToString(); 
                    this.lblAllDepartment.Text = d.Tables["Roaster_Shift"].Rows[0]["lblAllDepartment"].ToString();
                    this.lblFewDepartment.Text = d.Tables["Roaster_Shift"].Rows[0]["lblFewDepartment"].ToString(); 
                    this.lblAllDesignation.Text = d.Tables["Roaster_Shift"].Rows[0]["lblAllDesignation"].ToString();
                    this.lblFewDesignation.Text = d.Tables["Roaster_Shift"].Rows[0]["lblFewDesignation"].ToString(); 
                    this.lblAllemployee.Text = d.Tables["Roaster_Shift"].Rows[0]["lblAllemployee"].ToString();
                    this.lblFewEmployee.Text = d.Tables["Roaster_Shift"].Rows[0]["lblFewEmployee"].ToString(); 
                    this.btnadd.Text = d.Tables["Roaster_Shift"].Rows[0]["cmdadd"].ToString(); 
                    this.btnremove.Text = d.Tables["Roaster_Shift"].Rows[0]["cmdremove"].ToString(); 
                    this.cmdShowReport.Text = d.Tables["Roaster_Shift"].Rows[0]["cmdShowReport"].ToString();
                    this.btnClose.Text = d.Tables["Roaster_Shift"].Rows[0]["cmdclose"].ToString();
                }
            }
            // Persian sessions hide the plain date box and show Panel6 instead;
            // cmdShowReport_Click later converts the entered date back to dd/MM/yyyy before the
            // generators slice it.
            if (Convert.ToString(Session["language"]) == "Persian")
            {
                TxtDate.Visible = false;
                Panel6.Visible = true;
            }
            totaltime = TimeSpan.Parse("00:00:00");
            totaltime1 = TimeSpan.Parse("00:00:00");
            License lic = new License();
            lic.SetLicense((Stream)null);
            // CheckRights runs before the uid test. With no uid it throws inside its own try
            // block, and its catch skips the redirect because uid is null, so the Default.aspx
            // redirect below handles the missing login.
            CheckRights();
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            // Defaults the start date to today in dd/MM/yyyy, the layout the generators read by
            // fixed character positions.
            TxtDate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            // The same shift table feeds both drop-downs, with column 0 as the value and column 1
            // as the shift text that btnadd_Click and btnremove_Click add to or remove from the
            // order label.
            DataTable dtShiftlist = TelreVo.BusinessObject.SelectMst_ShiftList();
            cboAddpatern.DataSource = dtShiftlist;
            cboAddpatern.DataValueField = dtShiftlist.Columns[0].ToString();
            cboAddpatern.DataTextField = dtShiftlist.Columns[1].ToString();
            cboAddpatern.DataBind();
            cboRemovepat.DataSource = dtShiftlist;
            cboRemovepat.DataValueField = dtShiftlist.Columns[0].ToString();
            cboRemovepat.DataTextField = dtShiftlist.Columns[1].ToString();
            cboRemovepat.DataBind();
            string Company_Query = "";

            // Company_per is a comma-separated list of company ids put straight into the IN
            // clause. When it is empty, the company list is left unbound.
            if (Session["Company_per"].ToString().Length > 0)
            {
                Company_Query = Session["Company_per"].ToString();
                // Rows are distinct companies ordered by id; column 0 is the value and column 1
                // the displayed name.
                DataTable dtcompany = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct CompanyId,Companyname from dbo.Mst_Company where   CompanyId in(" + Company_Query + ")  order By CompanyId ");
                chkcompanylist.DataSource = dtcompany;
                chkcompanylist.DataTextField = dtcompany.Columns[1].ToString();
                chkcompanylist.DataValueField = dtcompany.Columns[0].ToString();
                chkcompanylist.DataBind();
            }
            string Branch_Query = "";

            // A missing or empty Branch_per becomes 0, so every IN list built from it holds at
            // least one value; a missing one is also written back into the session as 0.
            if (Session["Branch_per"] != null)
            {
                Branch_Query = Session["Branch_per"].ToString();
                if (Branch_Query.Length == 0)
                {
                    Branch_Query = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
                Branch_Query = "0";
            }
            #region [ This Code Is Used To Bind Branch List :]
            // Branches are limited to the permitted ids and sorted by name. They fill
            // Chkshiftlist, which is the branch check list despite its name.
            string eq = "Select  BranchId,Branch_name from   dbo.Mst_Branch where BranchId in(" + Branch_Query + ") Order By  Branch_Name ";
            DataTable dtBranch = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), eq);
            Chkshiftlist.DataSource = dtBranch;
            Chkshiftlist.DataTextField = dtBranch.Columns[1].ToString();
            Chkshiftlist.DataValueField = dtBranch.Columns[0].ToString();
            Chkshiftlist.DataBind();
            #endregion
            // Departments are limited to those that have at least one employee in a permitted
            // branch.
            DataTable dtDept = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_Department  where Deptid in(Select Distinct DeptID  from dbo.mst_employee Where  BranchId in(" + Branch_Query + ")) order by Dept_Name");
            chkdepartmentlist.DataSource = dtDept;
            chkdepartmentlist.DataTextField = dtDept.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dtDept.Columns[0].ToString();
            chkdepartmentlist.DataBind();
            // Designations are not filtered by permission; every row of mst_designation is listed,
            // sorted by name.
            DataTable dtDesignation = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_designation  order by Desig_name");
            ChkDesignationList.DataSource = dtDesignation;
            ChkDesignationList.DataTextField = dtDesignation.Columns[1].ToString();
            ChkDesignationList.DataValueField = dtDesignation.Columns[0].ToString();
            ChkDesignationList.DataBind();
            // The filter fields are cleared here and then rebuilt from the lists just bound.
            qry1 = "";
            qry2 = "";
            qry3 = "";
            // The employee check list can be edited only in few-employee mode; in all-employee
            // mode it is disabled.
            if (optFewEmployee.Checked)
            {
                chkemployeelist.Enabled = true;
            }
            if (optAllemployee.Checked)
            {
                chkemployeelist.Enabled = false;

                foreach (ListItem alt in chkemployeelist.Items)
                {
                    ListItem t = alt;
                }

            }
            // Each filter is built from the selected items of its list. Selected ids 2 and 5 give
            // companyid in(2,5); with nothing selected, the trailing comma test fails and the
            // clause becomes companyid in(NULL).
            if (FewCompany.Checked)
            {
                qry1 = "companyid in(";
                foreach (ListItem li in chkcompanylist.Items)
                {
                    if (li.Selected)
                    {
                        qry1 = qry1 + li.Value + ",";
                    }
                }
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ')';
            }
            else
            {
                qry1 = "";
            }
            // Allshift1 switches on the branch filter built from Chkshiftlist. Unlike qry1, this
            // fragment starts with and, so for branches 1 and 4 it reads and BranchID in(1,4).
            if (Allshift1.Checked)
            {

                qry2 = "and BranchID in(";
                foreach (ListItem li in Chkshiftlist.Items)
                {
                    if (li.Selected)
                    {
                        qry2 = qry2 + li.Value + ",";
                    }
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ')';
            }
            else
            {
                qry2 = "";
            }
            // optfewDesignation switches on the department filter, built from chkdepartmentlist
            // with the same trailing comma and NULL handling.
            if (optfewDesignation.Checked)
            {
                qry3 = "and deptid in(";
                foreach (ListItem li in chkdepartmentlist.Items)
                {
                    if (li.Selected)
                    {
                        qry3 = qry3 + li.Value + ",";
                    }
                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ')';
            }
            else
            {
                qry3 = "";
            }
            qry4="";
            // When no filter was built, qry4 supplies the always-true condition empid=empid, so
            // the and that follows the branch test in the employee query still has a condition to
            // join.
            if(qry1.Length==0 && qry2.Length==0 && qry3.Length==0)
            {
                qry4="empid=empid ";
            }
            
            try
            {
                if (Session["Branch_per"] != null)
                {
                    Branch_Query = Session["Branch_per"].ToString();

                    if (Branch_Query.Length == 0)
                    {
                        Branch_Query = "0";
                    }
                }
                else
                {
                    Session["Branch_per"] = "0";
                }
                // Lists only active employees whose ReginDate text is shorter than six characters.
                // Each is shown as the lowercased name followed by the employee code in
                // parentheses and is valued by empid. Any failure is swallowed and the employee
                // list stays unbound.
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),
                    "Select empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<6   and branchid in(" + Branch_Query + ") and " + qry1 + qry2 + qry3 + qry4 + " Order By Empname");
                chkemployeelist.DataSource = dt;
                chkemployeelist.DataTextField = dt.Columns[1].ToString();
                chkemployeelist.DataValueField = dt.Columns[0].ToString();
                chkemployeelist.DataBind();
            }
            catch (Exception ex)
            {
            }
        }
    }
    /// <summary>
    /// Selects every item of each list whose all option is checked: SelectAllCommany for companies,
    /// Allshift for branches, AllDesignation for departments, RadioButton1 for designations and
    /// optAllemployee for employees.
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
        if (Allshift.Checked)
        {
            foreach (ListItem li in Chkshiftlist.Items)
            {
                li.Selected = true;
            }
        }
        if (AllDesignation.Checked)
        {
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                li.Selected = true;
            }
        }
        if (RadioButton1.Checked)
        {
            foreach (ListItem li in ChkDesignationList.Items)
            {
                li.Selected = true;
            }
        }
        if (optAllemployee.Checked)
        {
            foreach (ListItem li in chkemployeelist.Items)
            {
                li.Selected = true;
            }
        }
    }
    #region [ This Method Is Used Check User Rights :]
    /// <summary>
    /// Lets the user stay only when the per column of the user's row holds the value 31 among its
    /// comma-separated entries; otherwise the user is sent to welcome.aspx.
    /// </summary>
    private void CheckRights()
    {
        DataTable dt;
        string newst = "";
        try
        {
            // A uid equal to the text emp skips the database lookup and uses a fixed permission
            // list.
            if (Session["uid"].ToString() != "emp")
            {
                // Reads the first matching user row; when there is no row, Rows[0] throws and the
                // catch below redirects.
                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
                newst = dt.Rows[0]["per"].ToString();
            }
            else
            {
                // Traced through the loop below, none of these entries equals 31, so an emp login
                // is redirected to welcome.aspx.
                newst = "21,42,43,52,27";
            }
            String st = "";
            int tdt = 31;
            bool stopiter = false;
            // Digits gather in st and are compared with 31 when the comma after them is read, and
            // then st starts over. For 21,31,5 the flag is set at the second comma. A number is
            // compared only when a comma follows it.
            foreach (char c in newst)
            {
                if (c.ToString() == ",")
                {
                    if (tdt == Convert.ToInt32(st))
                    {
                        stopiter = true;
                    }
                    st = "";
                }
                else
                {
                    st = st + c.ToString().Trim();
                }
            }
            if (stopiter == false)
            {
                // Response.Redirect ends the request by throwing ThreadAbortException, which the
                // catch below recognises so it does not redirect a second time.
                Response.Redirect("welcome.aspx");
            }
        }
        catch (Exception ex)
        {
            // Other failures redirect to welcome.aspx only when a uid exists; with no uid, the
            // redirect to Default.aspx in Page_Load takes over.
            if (!(ex is System.Threading.ThreadAbortException) && Session["uid"] != null)
            {
                Response.Redirect("welcome.aspx");
            }
        }
    }
    #endregion

    #endregion
    /// <summary>
    /// With FewCompany checked, rebinds the branch list to branches of the selected companies, for
    /// example CompanyID in(3) for company 3, or in(NULL) when none is selected. Otherwise it
    /// rebinds the department list from the business layer instead. Query errors are swallowed and
    /// leave the branch list as it was.
    /// </summary>
    private void fillBranch()
    {
        if (FewCompany.Checked)
        {
            qry1 = "CompanyID in(";
            foreach (ListItem li in chkcompanylist.Items)
            {
                if (li.Selected)
                {
                    qry1 = qry1 + li.Value + ",";
                }
            }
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
            DataTable dt = TelreVo.BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = dt;
            chkdepartmentlist.DataTextField = dt.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dt.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }
    }
    private void fillemployeeDesig()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";
        qry4="";
        if (FewCompany.Checked)
        {
            qry1 = " And companyid in(";
            foreach (ListItem li in chkcompanylist.Items)
            {
                if (li.Selected)
                {
                    qry1 = qry1 + li.Value + ",";
                }
            }
            // Adding the parenthesis and then removing the character before it drops the trailing
            // comma. Selected 4 and 9 give And companyid in(4,9,), which becomes And companyid
            // in(4,9).
            qry1 = qry1 + ')';
            qry1 = qry1.Remove(qry1.Length - 2, 1);
        }
        else
        {
            // With the few option off, every listed company is used, whether or not it is
            // selected.
            qry1 = " And companyid in(";
            foreach (ListItem li in chkcompanylist.Items)
            {
                qry1 = qry1 + li.Value + ",";
            }
            qry1 = qry1 + ')';
            qry1 = qry1.Remove(qry1.Length - 2, 1);
        }
        if (Allshift1.Checked)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {
                if (li.Selected)
                {
                    qry2 = qry2 + li.Value + ",";
                }
            }
            qry2 = qry2 + ')';
            qry2 = qry2.Remove(qry2.Length - 2, 1);
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {
                qry2 = qry2 + li.Value + ",";
            }
            qry2 = qry2 + ')';
            qry2 = qry2.Remove(qry2.Length - 2, 1);
        }
        if (optfewDesignation.Checked)
        {
            qry3 = "and deptid in(";
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                if (li.Selected)
                {
                    qry3 = qry3 + li.Value + ",";
                }
            }
            qry3 = qry3 + ')';
            qry3 = qry3.Remove(qry3.Length - 2, 1);
        }
        else
        {
            qry3 = "and deptid in(";
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                qry3 = qry3 + li.Value + ",";
            }
            qry3 = qry3 + ')';
            qry3 = qry3.Remove(qry3.Length - 2, 1);
        }
        // optFewEmployee0 decides whether only the selected designations or every listed one
        // filters the employees.
        if (optFewEmployee0.Checked)
        {
            qry4 = "and DesigID in(";
            foreach (ListItem li in ChkDesignationList.Items)
            {
                if (li.Selected)
                {
                    qry4 = qry4 + li.Value + ",";
                }
            }
            qry4 = qry4 + ')';
            qry4 = qry4.Remove(qry4.Length - 2, 1);
        }
        else
        {
            qry4 = "and DesigID in(";
            foreach (ListItem li in ChkDesignationList.Items)
            {
                qry4 = qry4 + li.Value + ",";
            }
            qry4 = qry4 + ')';
            qry4 = qry4.Remove(qry4.Length - 2, 1);
        }
        {
            try
            {
                #region [ This Code Is Used To Bind Employee List :]
                // Branch_per is read again here. When it is missing, only the session is set to 0
                // and Branch_Query stays empty for the @per parameter.
                string Branch_Query = "";
                if (Session["Branch_per"] != null)
                {
                    Branch_Query = Session["Branch_per"].ToString();
                    
                        if (Branch_Query.Length == 0)
                        {
                            Branch_Query = "0";
                        }
                    
                }
                else
                {
                    Session["Branch_per"] = "0";
                }
                // Distinct drops repeated id and name pairs. The name is lowercased and followed
                // by the employee code in parentheses, the same display form as in Page_Load.
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<6    and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new SqlParameter("@per", Branch_Query));
                // When the result is empty the items are cleared directly, because binding is
                // skipped in that branch.
                if (dt.Rows.Count > 0)
                {
                    chkemployeelist.DataSource = dt;
                    chkemployeelist.DataTextField = dt.Columns[1].ToString();
                    chkemployeelist.DataValueField = dt.Columns[0].ToString();
                    chkemployeelist.DataBind();
                }
                else
                {
                    chkemployeelist.Items.Clear();
                    chkemployeelist.DataBind();
                }
                #endregion
            }
            catch (Exception ex)
            {
            }
        }
    }
    /// <summary>
    /// Filters like fillemployeeDesig but without the designation filter, since qry4 stays empty.
    /// It is called from the company, branch, designation and all-employee handlers and by
    /// cmdShowReport_Click before it collects all employees.
    /// </summary>
    private void fillemployee()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";
        if (FewCompany.Checked)
        {
            qry1 = "And companyid in(";
            foreach (ListItem li in chkcompanylist.Items)
            {
                if (li.Selected)
                {
                    qry1 = qry1 + li.Value + ",";
                }
            }
            qry1 = qry1 + ')';
            qry1 = qry1.Remove(qry1.Length - 2,1);
        }
        else
        {
            qry1 = "And companyid in(";
            foreach (ListItem li in chkcompanylist.Items)
            {
               qry1 = qry1 + li.Value + ",";
            }
            qry1 = qry1 + ')';
            qry1 = qry1.Remove(qry1.Length - 2,1);
        }
        if (Allshift1.Checked)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {
                if (li.Selected)
                {
                    qry2 = qry2 + li.Value + ",";
                }
            }
            qry2 = qry2 + ')';
            qry2 = qry2.Remove(qry2.Length - 2,1);
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {
                    qry2 = qry2 + li.Value + ",";
            }
            qry2 = qry2 + ')';
            qry2 = qry2.Remove(qry2.Length - 2,1);
        }
        if (optfewDesignation.Checked)
        {
            qry3 = "and deptid in(";
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                if (li.Selected)
                {
                    qry3 = qry3 + li.Value + ",";
                }
            }
            qry3 = qry3 + ')';
            qry3 = qry3.Remove(qry3.Length - 2,1);
        }
        else
        {
            qry3 = "and deptid in(";
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                    qry3 = qry3 + li.Value + ",";
            }
            qry3 = qry3 + ')';
            qry3 = qry3.Remove(qry3.Length - 2,1);
        }
        qry4 = "";
        {
            try
            {
                #region [ This Code Is Used To Bind Employee List :]
                string Branch_Query = "";
                if (Session["Branch_per"] != null)
                {
                    Branch_Query = Session["Branch_per"].ToString();

                    if (Branch_Query.Length == 0)
                    {
                        Branch_Query = "0";
                    }
                }
                else
                {
                    Session["Branch_per"] = "0";
                }
                // DataBind replaces the list items, so selections made in the employee list before
                // this call are not kept.
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<6    and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new SqlParameter("@per", Branch_Query));
                if (dt.Rows.Count > 0)
                {
                    chkemployeelist.DataSource = dt;
                    chkemployeelist.DataTextField = dt.Columns[1].ToString();
                    chkemployeelist.DataValueField = dt.Columns[0].ToString();
                    chkemployeelist.DataBind();
                }
                else
                {
                    chkemployeelist.Items.Clear();
                    chkemployeelist.DataBind();
                }
                #endregion
            }
            catch (Exception ex)
            {
            }
        }
    }
    /// <summary>
    /// With Allshift1 checked, lists the departments that have employees in the selected branches;
    /// otherwise it lists all departments from the business layer.
    /// </summary>
    private void Filldepartment()
    {
        string company = "";
        if (Allshift1.Checked)
        {
            qry1 = "BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {
                if (li.Selected)
                {
                    company = company + li.Value + ",";
                }
            }
            // The closing parenthesis added here closes both the branch list and the outer in(, so
            // branches 2 and 5 produce BranchId in (2,5)) order by dept_name.
            if (company.Length > 1)
            {
                company = company.Remove(company.Length - 1);
                company = company + ')';
            }
            try
            {
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Department Where DeptId in(Select DeptId  from Mst_Employee  WHere BranchId in (" + company + ") order by dept_name");
                chkdepartmentlist.DataSource = dt;
                chkdepartmentlist.DataTextField = dt.Columns[1].ToString();
                chkdepartmentlist.DataValueField = dt.Columns[0].ToString();
                chkdepartmentlist.DataBind();
            }
            catch (Exception ex)
            {
            }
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
    #region [ This Code Is Used To Generate Rosters Of Break Monthly :]
    /// <summary>
    /// Break-monthly roster: each employee's non-OFF duty rows get the current shift code, and the
    /// code moves to the next one in the order on every row dated the 16th.
    /// </summary>
    private void GenrateBreakMonth()
    {
        string MyShiftChar = "";
        string FromDate = "";
        // lblshiftorder holds the order as comma-separated codes such as AAA,BBB, built by
        // btnadd_Click. Only the first three characters of each entry are ever written.
        string shiftorder = lblshiftorder.Text.Trim();
        string D = TxtDate.Text.Trim();
        // Rearranges TxtDate from dd/MM/yyyy to yyyy/MM/dd by fixed positions: characters 6 to 9
        // give the year, 3 to 4 the month and 0 to 1 the day. TxtDate must therefore already be in
        // dd/MM/yyyy here.
        FromDate = TxtDate.Text.Substring(6, 4) + "/" + TxtDate.Text.Substring(3, 2) + "/" + TxtDate.Text.Substring(0, 2);
        // The employees to roster are read from dbo.Temp_Empid; cmdShowReport_Click calls
        // InsertEmpId just before running this method.
        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select  *  from dbo.Temp_Empid");
        if (dt.Rows.Count > 0)
        {
            // shiftorder is not reset for each employee, so the next employee carries on the
            // rotation where the previous one stopped.
            for (int i = 0; i <= dt.Rows.Count - 1; i++)
            {
                // The range runs from the start date to the end of the same year, built as the
                // year followed by /12/31.
                string tdateto = FromDate.Substring(0, 4);
                tdateto = tdateto + "/12/31";
                // Select_All_DutyReg returns the employee's duty rows for that range; the loop
                // reads their DateOffice, Shift and RowId columns.
                DataTable dt2 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " Exec Select_All_DutyReg '" + FromDate.Trim().Replace("'", "''") + "','" + tdateto.Replace("'", "''") + "'," + dt.Rows[i]["Empid"].ToString());
                for (int j = 0; j <= dt2.Rows.Count - 1; j++)
                {
                    // On the 16th, the first code is removed from the working order and the next
                    // one becomes current, and a used-up order is refilled from the label. With
                    // AAA,BBB, rows get AAA until the 16th, then BBB, then AAA again from the next
                    // 16th.
                    if (DateTime.Parse(dt2.Rows[j]["DateOffice"].ToString()).Day.ToString().Trim() == "16")
                    {
                        if (shiftorder.Length < 1)
                        {
                            shiftorder = lblshiftorder.Text.Trim();
                        }
                        MyShiftChar = shiftorder.Substring(0, 3);
                        // Replace removes every occurrence of the code, so with AAA,BBB,AAA,
                        // removing AAA leaves BBB, rather than BBB,AAA,.
                        shiftorder = shiftorder.Replace(MyShiftChar + ",", "");
                        shiftorder = shiftorder.Replace(MyShiftChar, "");
                        if (shiftorder.Length < 1)
                        {
                            shiftorder = lblshiftorder.Text.Trim();
                        }
                        MyShiftChar = shiftorder.Substring(0, 3);
                    }
                    // Rows already marked OFF keep their shift, and every other row gets the
                    // current code in both shift and ShiftAttended. The day test above runs first,
                    // so a 16th that is OFF still moves the order on.
                    if (dt2.Rows[j]["Shift"].ToString().Trim() != "OFF")
                    {
                        MyShiftChar = shiftorder.Substring(0, 3);
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "UPDATE dbo.Tran_Attendance set shift ='" + MyShiftChar.Trim().Replace("'", "''") + "',ShiftAttended ='" + MyShiftChar.Trim().Replace("'", "''") + "' where  RowId=" + dt2.Rows[j]["RowId"].ToString());
                    }
                }
            }
        }
    }
    #endregion

    #region [ This Code Is Used To Generate Rosters Of Monthly :]
    /// <summary>
    /// Monthly roster: works like GenrateBreakMonth, but the code moves on at the 1st of each
    /// month. If the start date is itself the 1st, the first code is skipped at once; with AAA,BBB,
    /// the first row already gets BBB.
    /// </summary>
    private void GenrateMonth()
    {
        string MyShiftChar = "";
        string FromDate = "";
        string shiftorder = lblshiftorder.Text.Trim();
        string D = TxtDate.Text.Trim();
        FromDate = TxtDate.Text.Substring(6, 4) + "/" + TxtDate.Text.Substring(3, 2) + "/" + TxtDate.Text.Substring(0, 2);
        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select  *  from dbo.Temp_Empid");
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i <= dt.Rows.Count - 1; i++)
            {
                string tdateto = FromDate.Substring(0, 4);
                tdateto = tdateto + "/12/31";
                // As in the break-monthly generator, the duty rows run from the start date to the
                // last day of that year.
                DataTable dt2 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " Exec Select_All_DutyReg '" + FromDate.Trim().Replace("'", "''") + "','" + tdateto.Replace("'", "''") + "'," + dt.Rows[i]["Empid"].ToString());
                for (int j = 0; j <= dt2.Rows.Count - 1; j++)
                {
                    if (DateTime.Parse(dt2.Rows[j]["DateOffice"].ToString()).Day.ToString().Trim() == "1")
                    {
                        if (shiftorder.Length < 1)
                        {
                            shiftorder = lblshiftorder.Text.Trim();
                        }
                        MyShiftChar = shiftorder.Substring(0, 3);
                        shiftorder = shiftorder.Replace(MyShiftChar + ",", "");
                        shiftorder = shiftorder.Replace(MyShiftChar, "");
                        if (shiftorder.Length < 1)
                        {
                            shiftorder = lblshiftorder.Text.Trim();
                        }
                        MyShiftChar = shiftorder.Substring(0, 3);
                    }
                    if (dt2.Rows[j]["Shift"].ToString().Trim() != "OFF")
                    {
                        // With an empty order label this Substring throws, which ends the run and
                        // makes cmdShowReport_Click show its failure alert.
                        MyShiftChar = shiftorder.Substring(0, 3);
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "UPDATE dbo.Tran_Attendance set shift ='" + MyShiftChar.Trim().Replace("'", "''") + "',ShiftAttended ='" + MyShiftChar.Trim().Replace("'", "''") + "' where  RowId=" + dt2.Rows[j]["RowId"].ToString());
                    }
                }
            }
        }
    }
    #endregion

    #region [ This Code Is Used To Generate Rosters Of Daily And WeekOff :]
    /// <summary>
    /// Daily roster: each non-OFF row takes the next code and the order moves on by one per working
    /// day, while OFF rows neither change nor move the order. With AAA,BBB, the working rows get
    /// AAA, BBB, AAA, BBB and so on.
    /// </summary>
    private void GenrateDaily()
    {
        string MyShiftChar = "";
        string FromDate = "";
        string shiftorder = lblshiftorder.Text.Trim();
        string D = TxtDate.Text.Trim();
        FromDate = TxtDate.Text.Substring(6, 4) + "/" + TxtDate.Text.Substring(3, 2) + "/" + TxtDate.Text.Substring(0, 2);
        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select  *  from dbo.Temp_Empid");
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i <= dt.Rows.Count - 1; i++)
            {
                string tdateto = FromDate.Substring(0, 4);
                tdateto = tdateto + "/12/31";
                DataTable dt2 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " Exec Select_All_DutyReg '" + FromDate.Trim().Replace("'", "''") + "','" + tdateto.Replace("'", "''") + "'," + dt.Rows[i]["Empid"].ToString());
                for (int j = 0; j <= dt2.Rows.Count - 1; j++)
                {
                    // OFF rows are skipped entirely and do not use up a code.
                    if (dt2.Rows[j]["Shift"].ToString().Trim() != "OFF")
                    {
                        if (shiftorder.Length < 1)
                        {
                            shiftorder = lblshiftorder.Text.Trim();
                        }
                        // An order of one or two characters cannot hold a three-character code, so
                        // that row is skipped and the order is reset from the label.
                        if (shiftorder.Length > 2)
                        {
                            MyShiftChar = shiftorder.Substring(0, 3);
                            Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "UPDATE dbo.Tran_Attendance set shift ='" + MyShiftChar.Trim().Replace("'", "''") + "',ShiftAttended ='" + MyShiftChar.Trim().Replace("'", "''") + "' where  RowId=" + dt2.Rows[j]["RowId"].ToString());
                            shiftorder = shiftorder.Replace(MyShiftChar + ",", "");
                            shiftorder = shiftorder.Replace(MyShiftChar, "");
                        }
                        else
                        {
                            shiftorder = lblshiftorder.Text.Trim();
                        }
                    }
                }
            }
        }
    }
    #endregion

    #region [ This Code Is Used To Generate Rosters Of WeeklyOff :]
    /// <summary>
    /// Weekly roster: the current code is written to every non-OFF row, and each OFF row moves the
    /// order to the next code, so the shift changes after each weekly off. With AAA,BBB, the rows
    /// before the first OFF get AAA and those after it get BBB.
    /// </summary>
    private void GenrateWeekLy()
    {
        string MyShiftChar = "";
        string FromDate = "";
        string shiftorder = lblshiftorder.Text.Trim();
        string D = TxtDate.Text.Trim();
        FromDate = TxtDate.Text.Substring(6, 4) + "/" + TxtDate.Text.Substring(3, 2) + "/" + TxtDate.Text.Substring(0, 2);
        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select  *  from dbo.Temp_Empid");
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i <= dt.Rows.Count - 1; i++)
            {
                string tdateto = FromDate.Substring(0, 4);
                tdateto = tdateto + "/12/31";
                DataTable dt2 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " Exec Select_All_DutyReg '" + FromDate.Trim().Replace("'", "''") + "','" + tdateto.Replace("'", "''") + "'," + dt.Rows[i]["Empid"].ToString());
                for (int j = 0; j <= dt2.Rows.Count - 1; j++)
                {
                    // When the working order is too short to hold a code, that row is left
                    // unchanged and the order is reset from the label.
                    if (shiftorder.Length > 2)
                    {
                        MyShiftChar = shiftorder.Substring(0, 3);
                        // An OFF row drops the current code and makes the next one current without
                        // updating the row itself.
                        if (dt2.Rows[j]["Shift"].ToString().Trim() == "OFF")
                        {
                            shiftorder = shiftorder.Replace(MyShiftChar + ",", "");
                            shiftorder = shiftorder.Replace(MyShiftChar, "");


                            if (shiftorder.Length < 1)
                            {
                                shiftorder = lblshiftorder.Text.Trim();
                            }
                            MyShiftChar = shiftorder.Substring(0, 3);
                        }
                        if (dt2.Rows[j]["Shift"].ToString().Trim() != "OFF")
                        {
                            // Non-OFF rows get the current code in shift and ShiftAttended,
                            // matched by RowId.
                            Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "UPDATE dbo.Tran_Attendance set shift ='" + MyShiftChar.Trim().Replace("'", "''") + "',ShiftAttended ='" + MyShiftChar.Trim().Replace("'", "''") + "' where  RowId=" + dt2.Rows[j]["RowId"].ToString());
                        }
                    }
                    else
                    {
                        shiftorder = lblshiftorder.Text.Trim();
                    }
                }
            }
        }
    }
    #endregion

    #region [ This Is Used Shift Roster Event Controls Method:]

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
            DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch where BranchId in (select Item from dbo.SplitString(@per, ',')) order by CompanyID", new SqlParameter("@per", Convert.ToString(Session["Branch_per"])));
            Chkshiftlist.DataSource = dt;
            Chkshiftlist.DataTextField = dt.Columns[1].ToString();
            Chkshiftlist.DataValueField = dt.Columns[0].ToString();
            Chkshiftlist.DataBind();
        }

    }
    /// <summary>
    /// The order matters here: branches are rebound first, then departments from the branch
    /// selection, then employees from all of these.
    /// </summary>
    protected void chkcompanylist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillBranch();
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// Allshift selects every branch before departments and employees are refreshed from that
    /// selection.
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
    /// A department change refreshes employees with the designation filter included.
    /// </summary>
    protected void chkdepartmentlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployeeDesig();
    }

    protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
    {
        if (RadioButton1.Checked)
        {
            foreach (ListItem li in ChkDesignationList.Items)
            {
                li.Selected = true;
            }

        }
       
    }
    /// <summary>
    /// All-employee mode selects and disables the employee list and then rebinds it through
    /// fillemployee.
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
            chkemployeelist.Enabled = true;
        }
        if (optAllemployee.Checked)
        {
            chkemployeelist.Enabled = false;

            foreach (ListItem alt in chkemployeelist.Items)
            {
                ListItem t = alt;
            }

        }
        fillemployee();
    }
    /// <summary>
    /// Refreshes employees through fillemployee, the variant without a designation filter.
    /// </summary>
    protected void ChkDesignationList_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployee();
    }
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
    protected void OptLeaveBalance_CheckedChanged(object sender, EventArgs e)
    {



    }

    #endregion

    #region [ This Is Used Controls Method:]
    /// <summary>
    /// CheckBox1 to CheckBox5 select or clear every item of the company, branch, department,
    /// designation and employee lists in turn, without refreshing the dependent lists.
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
  
   

    #endregion
    protected void FewCompany_CheckedChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Checks the selections, collects the employee ids and runs the chosen roster generator. Any
    /// exception, such as a malformed date or an empty shift order, ends in a generic alert.
    /// </summary>
    protected void cmdShowReport_Click(object sender, EventArgs e)
    {

        try
        {
            qry4 = "";

            // qry1 is reused here only to test that something is selected, with ids joined by
            // bars; the SQL fragments from the fill methods are overwritten.
            if (FewCompany.Checked)
            {
                qry1 = "";
                foreach (ListItem li in chkcompanylist.Items)
                {
                    if (li.Selected)
                    {
                        qry1 = qry1 + li.Value + "|";
                    }
                }
                if (qry1.Trim().Equals(""))
                {
                    // Each failed check registers an alert and returns before anything is written.
                    string ErrorMessage = "<script> alert('Message: Please select company name')</script>";
                    this.Page.RegisterStartupScript("vv", ErrorMessage);
                    return;
                }
            }
            if (optfewDesignation.Checked)
            {
                qry1 = "";
                foreach (ListItem li in chkdepartmentlist.Items)
                {
                    if (li.Selected)
                    {
                        qry1 = qry1 + li.Value + "|";
                    }
                }
                if (qry1.Trim().Equals(""))
                {
                    string ErrorMessage = "<script> alert('Message: Please select department name')</script>";
                    this.Page.RegisterStartupScript("vv", ErrorMessage);
                    return;
                }
            }
            // In few-employee mode the selected ids are joined as 12|15|; otherwise fillemployee
            // first refreshes the list from the current filters and every listed employee is
            // taken.
            if (optFewEmployee.Checked)
            {
                qry4 = "";
                foreach (ListItem li in chkemployeelist.Items)
                {
                    if (li.Selected)
                    {
                        qry4 = qry4 + li.Value + '|';
                    }
                }
                if (qry4.Trim().Equals(""))
                {
                    string ErrorMessage = "<script> alert('Message: Please select employee name')</script>";
                    this.Page.RegisterStartupScript("vv", ErrorMessage);
                    return;
                }
            }
            else 
            {
                fillemployee();
                qry4 = "";
                foreach (ListItem li in chkemployeelist.Items)
                {
                    qry4 = qry4 + li.Value + '|';
                }
            }
            // An emp user type only gets its own id, for example 7|. The date conversion,
            // InsertEmpId and the generators in the else branch do not run for it.
            if (Session["utype"].ToString() == "emp")
            {
                qry4 = Session["empid"].ToString() + '|';
            }
            else
            {
                // Persian input is read as year, month and day at characters 0 to 3, 5 to 6 and 8
                // to 9. It is written back to TxtDate in dd/MM/yyyy before the generators slice
                // it, and a failed conversion leaves the text unchanged.
                if (Convert.ToString(Session["language"]) == "Persian")
                {
                    try
                    {
                        TxtDate.Text = Database.getEnglishDate(TxtDate.Text.Substring(0, 4), TxtDate.Text.Substring(5, 2), TxtDate.Text.Substring(8, 2), "dd/MM/yyyy");                  
                    }
                    catch (Exception exx)
                    { }
                }
                // The ids reach InsertEmpId with the trailing bar still attached; the trim below
                // happens after the call.
                TelreVo.BusinessObject.InsertEmpId(qry4);
                // Drops the trailing bar, so 12|15| becomes 12|15.
                if (qry4.Length > 1)
                {
                    qry4 = qry4.Remove(qry4.Length - 1);
                }            
                // Each generator option is tested on its own, in the order daily, monthly,
                // break-monthly, weekly.
                if (RdDaily.Checked)
                {
                    GenrateDaily();
                }
                if (RdMonthly.Checked)
                {
                    GenrateMonth();
                }
                if (RdBreakMonthly.Checked)
                {
                    GenrateBreakMonth();
                }
                if (RdWeekly.Checked)
                {
                    GenrateWeekLy();
                }
            }
        }
        catch (Exception ex)
        {
            // RegisterStartupScript under the key vv adds the alert script when the page renders.
            string ErrorMessage = "<script> alert('Message: Roster could not be generated')</script>";
            this.Page.RegisterStartupScript("vv", ErrorMessage);
        }
    }   
  
    protected void btnClose_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
    /// <summary>
    /// Adds the chosen shift text and a comma to the order label, so adding AAA then BBB gives
    /// AAA,BBB,. The label text keeps the order across postbacks.
    /// </summary>
    protected void btnadd_Click(object sender, EventArgs e)
    {
        string shiftorder = "";
        shiftorder = lblshiftorder.Text + cboAddpatern.SelectedItem.Text + ",";
        lblshiftorder.Text = shiftorder;
    }
    protected void btnremove_Click(object sender, EventArgs e)
    {
        string removeshift = "";
        // Removes every occurrence of the chosen shift together with its comma: AAA,BBB,AAA, minus
        // AAA leaves BBB,.
        removeshift = cboRemovepat.SelectedItem.Text + ",";
        lblshiftorder.Text = lblshiftorder.Text.Replace(removeshift,"");
    }
    /// <summary>
    /// The generator option is read only in cmdShowReport_Click, so changing it has no effect until
    /// the show button is pressed.
    /// </summary>
    protected void RdDaily_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void RdWeekly_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void RdBreakMonthly_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void RdMonthly_CheckedChanged(object sender, EventArgs e)
    {

    }
}
