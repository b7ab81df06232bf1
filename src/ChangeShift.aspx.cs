/*
 * Lets a user narrow companies, branches, departments, designations and employees through
 * cascading check lists. The chosen employees can then get one shift code over a date range, or
 * their recorded shift can be shown and edited per day in a month grid. Page_Load checks rights,
 * translates labels and binds the first lists. Selection-change handlers rebuild the lists below
 * them through fillBranch, Filldepartment, fillemployee and fillemployeeDesig, which share the
 * qry1 to qry4 fields as scratch SQL fragments. cmdShowReport_Click sends the range update one
 * employee at a time. cmdShowReport11_Click builds the pivot grid, which the GridView1 edit
 * handlers and UpdateProduct rebuild after each change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Aspose.Excel;
using System.Data.OleDb;
using System.Xml;
using System.Data;
using System.IO;
using System.Data.SqlClient;

public partial class ChangeShift : System.Web.UI.Page
{
  
    /// <summary>
    /// Holds the last SQL fragment built by whichever routine ran. Page_Load uses it as a filler
    /// predicate, fillemployeeDesig as a designation clause, and cmdShowReport11_Click as a
    /// pipe-separated employee id list, so each user resets it before use.
    /// </summary>
    public string qry4 = "";
    /// <summary>
    /// These two are static, so one value is shared by every request and user of this page in the
    /// application, not kept per session; Page_Load resets both to zero on each first load.
    /// </summary>
    public static TimeSpan totaltime;
    public static TimeSpan totaltime1;   
    /// <summary>
    /// Scratch fragments for the company, branch and department filters. A new page object serves
    /// each request, so they start empty on every postback and only hold what the current handler
    /// built.
    /// </summary>
    public String qry1,qry2,qry3;

    /// <summary>
    /// Runs on every request but does its work on the first GET only; postbacks rely on view state
    /// to keep the bound lists and radio choices.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Tells browsers and proxies not to cache the response, so going back to the page requests
        // it again and reruns the rights and session checks.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            // Database.menutype picks the full-width container-fluid CSS class or the fixed-width
            // container class for the outer changeshift element.
            if (Database.menutype == "H")
            {
                changeshift.Attributes.Add("class", "container-fluid");
            }
            else
            {
                changeshift.Attributes.Add("class", "container");
            }
            if (Session["language"] != null)
            {
                string language = Session["language"].ToString().Trim();
                // The language name in session selects an XML file under App_Data. ReadXml turns
                // its elements into tables, and the first row of the Changeshift table has one
                // column per translated control, named after that control.
                XmlTextReader xmlreader = new XmlTextReader(Server.MapPath("~/App_Data/" + language + ".xml"));
                DataSet ds = new DataSet();
                ds.ReadXml(xmlreader);
                xmlreader.Close();
                // Only checks that some table exists; a language file with no Changeshift table,
                // or one missing a named column, throws on the lines below.
                if (ds.Tables.Count != 0)
                {

                    lblChangeShift.Text = ds.Tables["Changeshift"].Rows[0]["lblChangeShift"].ToString();
                    lblSelectDate.Text = ds.Tables["Changeshift"].Rows[0]["lblSelectDate"].ToString();
                    lblFromDate.Text = ds.Tables["Changeshift"].Rows[0]["lblFromDate"].ToString();
                    lblToDate.Text = ds.Tables["Changeshift"].Rows[0]["lblToDate"].ToString();
                    Label1.Text = ds.Tables["Changeshift"].Rows[0]["Label1"].ToString();
                    lblSelectionBy.Text = ds.Tables["Changeshift"].Rows[0]["lblSelectionBy"].ToString();
                    lblselectionSelectAllDeSelectAll.Text = ds.Tables["Changeshift"].Rows[0]["lblselectionSelectAllDeSelectAll"].ToString();
                    lblshiftSelectAllDeSelectAll.Text = ds.Tables["Changeshift"].Rows[0]["lblshiftSelectAllDeSelectAll"].ToString();
                    lblDepartSelectAllDeSelectAll.Text = ds.Tables["Changeshift"].Rows[0]["lblDepartSelectAllDeSelectAll"].ToString();
                    lblDesignationSelectAllDeSelectAll.Text = ds.Tables["Changeshift"].Rows[0]["lblDesignationSelectAllDeSelectAll"].ToString();
                    lblEmployeeSelectAllDeSelectAll.Text = ds.Tables["Changeshift"].Rows[0]["lblEmployeeSelectAllDeSelectAll"].ToString();
                    // Column 1 of GridView1 takes its header from a column literally named
                    // "GridView1.Columns1" in the XML row.
                    GridView1.Columns[1].HeaderText = ds.Tables["Changeshift"].Rows[0]["GridView1.Columns1"].ToString();                  
                    lblAllCompany.Text = ds.Tables["Changeshift"].Rows[0]["lblAllCompany"].ToString();
                    lblFewCompany.Text = ds.Tables["Changeshift"].Rows[0]["lblFewCompany"].ToString();
                    lblAllBranch.Text = ds.Tables["Changeshift"].Rows[0]["lblAllBranch"].ToString();
                    lblFewBranch.Text = ds.Tables["Changeshift"].Rows[0]["lblFewBranch"].ToString();
                    lblAllDepartment.Text = ds.Tables["Changeshift"].Rows[0]["lblAllDepartment"].ToString();
                    lblFewDepartment.Text = ds.Tables["Changeshift"].Rows[0]["lblFewDepartment"].ToString();
                    lblAllDesignation.Text = ds.Tables["Changeshift"].Rows[0]["lblAllDesignation"].ToString();
                    lblFewDesignation.Text = ds.Tables["Changeshift"].Rows[0]["lblFewDesignation"].ToString();
                    lblAllemployee.Text = ds.Tables["Changeshift"].Rows[0]["lblAllemployee"].ToString();
                    lblFewEmployee.Text = ds.Tables["Changeshift"].Rows[0]["lblFewEmployee"].ToString();
                    cmdShowReport.Text = ds.Tables["Changeshift"].Rows[0]["cmdShowReport"].ToString();
                    btnClose.Text = ds.Tables["Changeshift"].Rows[0]["btnClose"].ToString();
                  }
            }
            // Persian mode hides the two Gregorian date boxes and shows Panel53 and Panel1
            // instead; cmdShowReport_Click then reads its dates from txtdate1 and txttodate1 and
            // converts them.
            if (Convert.ToString(Session["language"]) == "Persian")
            {
                txtdate.Visible = false;
                Panel53.Visible = true;
                txttodate.Visible = false;
                Panel1.Visible = true;
            }
            totaltime = TimeSpan.Parse("00:00:00");
            totaltime1 = TimeSpan.Parse("00:00:00");

            Aspose.Excel.License license = new Aspose.Excel.License();
            license.SetLicense((Stream)null);
            // Both boxes first get today in dd/MM/yyyy. The "/" is the culture's date separator,
            // and later Substring calls only need it to be one character: day at 0–1, month at
            // 3–4, year at 6–9.
            txttodate.Text = txtdate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            // In a custom DateTime format "0" and "1" are not specifiers and are copied as literal
            // text, so this gives day 01 of the current month and year; the default range runs
            // from the first of the month to today.
            txtdate.Text = txtdate.Text = DateTime.Now.ToString("01/MM/yyyy");
            // CheckRights runs before the session test below. With no uid it throws inside its own
            // try, and its catch redirects only when uid is set, so control falls through to the
            // Default.aspx redirect here.
            CheckRights();
            if (Session["uid"] == null)
            {
                // Response.Redirect ends the request by aborting the thread, so none of the list
                // binding below runs without a logged-in user.
                Response.Redirect("Default.aspx");
            }
            else
            {
                // The TOP 1 row puts one "--Select--" entry ahead of the shift codes. With
                // DataValueField unset, each item's value equals its ShiftCode text, and that is
                // what cmdShowReport_Click sends as Cboshift1.Text. If mst_shift is empty, the
                // placeholder row is missing too.
                System.Data.DataTable dtshift1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " select top 1 '--Select--' as ShiftCode from dbo.mst_shift  Union All  select ShiftCode from dbo.mst_shift ");
                Cboshift1.DataSource = dtshift1;
                Cboshift1.DataTextField = "ShiftCode";
                Cboshift1.DataBind();

                string companyid = "";

                //   for selectall company list           
                if (Session["Company_per"].ToString().Length > 0)
                {
                    // Company_per is a comma-separated id list spliced into IN(...). The company
                    // list is bound only when that string is non-empty; otherwise chkcompanylist
                    // stays empty.
                    companyid = Session["Company_per"].ToString();
                    DataTable companydt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct CompanyId,Companyname from dbo.Mst_Company where   CompanyId in(" + companyid + ")  order By CompanyId ");
                    chkcompanylist.DataSource = companydt;
                    // Column 0 (CompanyId) becomes each item's value and column 1 (Companyname)
                    // its text. Every list on this page uses the same index-based mapping, so it
                    // depends on the column order of each SELECT.
                    chkcompanylist.DataTextField = companydt.Columns[1].ToString();
                    chkcompanylist.DataValueField = companydt.Columns[0].ToString();
                    chkcompanylist.DataBind();
                }


                string branch1 = "";
                // An absent or empty Branch_per becomes "0", so the IN list below is never empty.
                // In the missing-session case "0" is also stored back for later handlers.
                if (Session["Branch_per"] != null)
                {
                    branch1 = Session["Branch_per"].ToString();
                    if (branch1.Length == 0)
                    {
                        branch1 = "0";
                    }
                }
                else
                {
                    Session["Branch_per"] = "0";
                    branch1 = "0";
                }

                string branchcmd = "Select  BranchId,Branch_name from   dbo.Mst_Branch where BranchId in(" + branch1 + ") Order By  Branch_Name ";
                // Every query on this page uses the connection string held in Session["con"].
                System.Data.DataTable dtship = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), branchcmd);
                // Despite its name, Chkshiftlist holds branches: BranchId as value and Branch_name
                // as text, sorted by name.
                Chkshiftlist.DataSource = dtship;
                Chkshiftlist.DataTextField = dtship.Columns[1].ToString();
                Chkshiftlist.DataValueField = dtship.Columns[0].ToString();
                Chkshiftlist.DataBind();
               

                //For SelectAll   Department               

                DataTable dtdepart = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_Department  where Deptid in(Select Distinct DeptID  from dbo.mst_employee Where  BranchId in(" + branch1 + ")) order by Dept_Name");
                // Lists only departments that have at least one employee in a permitted branch;
                // because of Select *, the first two columns of mst_Department supply value and
                // text.
                chkdepartmentlist.DataSource = dtdepart;
                chkdepartmentlist.DataTextField = dtdepart.Columns[1].ToString();
                chkdepartmentlist.DataValueField = dtdepart.Columns[0].ToString();
                chkdepartmentlist.DataBind();



               //For SelectAll   Designation

                DataTable dtdesig = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_designation  order by Desig_name");
                // Designations are not limited by branch; every row of mst_designation is listed.
                ChkDesignationList.DataSource = dtdesig;
                ChkDesignationList.DataTextField = dtdesig.Columns[1].ToString();
                ChkDesignationList.DataValueField = dtdesig.Columns[0].ToString();
                ChkDesignationList.DataBind();



                //For SelectAll   Employee

                qry1 = "";
                qry2 = "";
                qry3 = "";

                    // On first load the radio states come from the markup defaults. The employee
                    // list is enabled in few-employees mode and disabled in all-employees mode,
                    // where the update ignores ticks.
                    if (optFewEmployee.Checked)
                    {
                        chkemployeelist.Enabled = true;
                    }
                    if (optAllemployee.Checked)
                    {
                        chkemployeelist.Enabled = false;
                    }


                    // Each filter has the same shape: collect ticked values with a trailing comma,
                    // then drop that comma, or append NULL when nothing was ticked. Ticking 3 and
                    // 7 gives "companyid in(3,7)"; no tick gives "companyid in(NULL)", which
                    // matches no row.
                    if (FewCompany.Checked)
                    {
                        qry1 = "companyid in(";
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
                    }
                   
                    // Allshift1, not Allshift, gates the branch clause here, and optfewDesignation
                    // gates the department clause below.
                    if (Allshift1.Checked)
                    {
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
                    // When no filter fragment was built, qry4 supplies an always-true predicate so
                    // the WHERE clause does not end in a bare "and".
                    if (qry1.Length == 0 && qry2.Length == 0 && qry3.Length == 0) { qry4 = "empid=empid "; }

               
                    // Any failure in this block is swallowed and leaves the employee list unbound.
                    try
                    {

                        // Reads Branch_per again with the same empty-to-"0" rule; the session
                        // value was already set above, so this normally gives the same string.
                        if (Session["Branch_per"] != null)
                        {
                            branch1 = Session["Branch_per"].ToString();
                            if (branch1.Length == 0) { branch1 = "0"; }
                        }
                        else
                        {
                            Session["Branch_per"] = "0";
                        }


                        // Lists active employees of the permitted branches with the filter
                        // fragments appended. The text is the lower-cased name followed by the
                        // employee code in parentheses, for example "name(code)", and empid is the
                        // value.
                        string com = "Select empid,LOWER(empname) +'('+Empcode +')'   as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<6    and branchid in("+branch1+") and "+ qry1 +""+ qry2 +""+ qry3 + "" + qry4 + " Order By Empname";

                         System.Data.DataTable dt2 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), com);
                         chkemployeelist.DataSource = dt2;
                         chkemployeelist.DataTextField = dt2.Columns[1].ToString();
                         chkemployeelist.DataValueField = dt2.Columns[0].ToString();
                         chkemployeelist.DataBind();
                    }
                    catch (Exception ex)
                    {

                    }

           }



        }
    }
    /// <summary>
    /// Ticks every item in each list whose "select all" radio is checked: SelectAllCommany for
    /// companies, Allshift for branches, AllDesignation for departments, RadioButton1 for
    /// designations and optAllemployee for employees. It neither queries nor rebinds.
    /// </summary>
    private void checkall()
    {
        if (SelectAllCommany.Checked)
        {
            foreach (ListItem item in chkcompanylist.Items)
            {
                item.Selected =true;
            }
        }

        if (Allshift.Checked)
        {
            foreach (ListItem item in Chkshiftlist.Items)
            {
                item.Selected = true;
            }
        }

        if (AllDesignation.Checked)
        {
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                item.Selected = true;
            }
        }

        if (RadioButton1.Checked)
        {
            foreach (ListItem item in ChkDesignationList.Items)
            {
                item.Selected = true;
            }
        }


        if (optAllemployee.Checked)
        {
            foreach (ListItem item in chkemployeelist.Items)
            {
                item.Selected = true;
            }
        }
    }

    /// <summary>
    /// Redirects to welcome.aspx unless the rights string contains the id 30. A normal user's
    /// string comes from the per column of their Mst_user row; the session uid "emp" gets a fixed
    /// list instead.
    /// </summary>
    private void CheckRights()
    {
        DataTable ds;
        string per = string.Empty;
        try
        {
            if (Session["uid"].ToString() != "emp")
            {
                // The uid is parsed as an int before it goes into the SQL; a non-numeric uid
                // throws and lands in the catch below.
                ds = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Convert.ToInt32(Session["uid"].ToString().Trim()));
                per = ds.Rows[0]["per"].ToString();
            }
            else
            {
                // "emp" is not a number, so it is handled here before the int parse above could
                // run on it.
                per = "21,42,43,52,27";
            }


            // Splits per on commas by hand and drops whitespace. A token is compared only when a
            // comma follows it: for "21,30," the token "21" fails and "30" matches, but for
            // "21,30" the final "30" is never compared.
            string token = "";
            int rightId = 30; bool isok = false;

            foreach (char ch in per)
            {
                if (ch.ToString() == ",")
                {
                    // Convert.ToInt32 throws on an empty token, as produced by ",," or a leading
                    // comma, and that sends control to the catch.
                    if (rightId == Convert.ToInt32(token))
                    {
                        isok = true;
                    }
                    token = "";
                }
                else
                {
                    token += ch.ToString().Trim();
                }
            }
            if (isok == false)
            {
                Response.Redirect("welcome.aspx");
            }

        }
        catch (Exception ex)
        {
            // Response.Redirect throws ThreadAbortException, which must not cause a second
            // redirect. Other errors redirect only when a user is logged in, leaving the anonymous
            // case to the Default.aspx redirect in Page_Load.
            if (!(ex is System.Threading.ThreadAbortException) && Session["uid"] != null)
            {
                Response.Redirect("welcome.aspx");
            }
        }

    }

    /// <summary>
    /// With FewCompany checked, rebinds the branch list to the branches of the ticked companies.
    /// Otherwise branches are left alone and the department list is reloaded from
    /// TelreVo.BusinessObject.SelectMst_DepartmentList.
    /// </summary>
    private void fillBranch()
    {
        DataTable dtbranch; DataTable dtdepart;
        if (FewCompany.Checked)
        {
            qry1 = "CompanyID in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                if (item.Selected)
                {
                    qry1 = qry1 + item.Value + ",";
                }
            }
            // Uses the same trailing-comma or NULL rule as Page_Load: ticking companies 2 and 5
            // gives "CompanyID in(2,5)", and no tick gives "CompanyID in(NULL)" and an empty
            // branch list.
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";

            // A failing query is swallowed and the previous branch items stay in place.
            try
            {

                // The fragment is wrapped in parentheses inside WHERE; because of Select *, the
                // first two columns of Mst_Branch supply value and text.
                dtbranch = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch Where  (" + qry1 + ") Order by  Branch_Name");
                Chkshiftlist.DataSource = dtbranch;
                Chkshiftlist.DataTextField = dtbranch.Columns[1].ToString();
                Chkshiftlist.DataValueField = dtbranch.Columns[0].ToString();
                Chkshiftlist.DataBind();


            }
            catch (Exception ex)
            {

            }
        }

        else
        {
            dtdepart = TelreVo.BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = dtdepart;
            chkdepartmentlist.DataTextField = dtdepart.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dtdepart.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }
    }
    /// <summary>
    /// Rebinds the employee list with four clauses: company, branch, department and designation.
    /// Each clause uses only ticked items when its radio (FewCompany, Allshift1, optfewDesignation,
    /// optFewEmployee0) is checked, and every listed item otherwise, so all four clauses are always
    /// present.
    /// </summary>
    private void fillemployeeDesig()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";
        qry4 = "";
        if (FewCompany.Checked)
        {
            qry1 = " And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                if (item.Selected)
                { qry1 = qry1 + item.Value + ","; }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }
        else
        {
            // Without FewCompany, every listed company goes into the clause whether ticked or not;
            // an empty company list still gives "in(NULL)" and so no employees.
            qry1 = " And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            { qry1 = qry1 + item.Value + ","; }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }

        if (Allshift1.Checked)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {
                if (item.Selected)
                { qry2 = qry2 + item.Value + ","; }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            { qry2 = qry2 + item.Value + ","; }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }

        if (optfewDesignation.Checked)
        {
            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                if (item.Selected)
                { qry3 = qry3 + item.Value + ","; }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        }
        else
        {
            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items)
            { qry3 = qry3 + item.Value + ","; }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        }


        // optFewEmployee0 limits the list to ticked designations; this designation clause exists
        // only in this method, not in fillemployee.
        if (optFewEmployee0.Checked)
        {
            qry4 = "and DesigID in(";
            foreach (ListItem item in ChkDesignationList.Items)
            {
                if (item.Selected)
                { qry4 = qry4 + item.Value + ","; }
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ")";
        }
        else
        {
            qry4 = "and DesigID in(";
            foreach (ListItem item in ChkDesignationList.Items)
            { qry4 = qry4 + item.Value + ","; }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ")";
        }

        try
        {
            string com1 = "";

            // com1 carries the permitted branch ids as a comma-separated string passed as @per,
            // and dbo.SplitString turns it into rows for the IN subquery. When Branch_per is
            // missing, com1 stays empty while the session gets "0".
            if (Session["Branch_per"] != null)
            {
                com1 = Session["Branch_per"].ToString();
                if (com1.Length == 0) { com1 = "0"; }
            }
            else
            {
                Session["Branch_per"] = "0";
            }
            // Branch permission comes in through the @per parameter. Each appended clause starts
            // with "And" or "and", so they chain straight after the subquery.
            string com = "Select Distinct empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<6    and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + "" + qry2 + "" + qry3 + "" + qry4 + " Order By Empname";
            System.Data.DataTable dtemp2 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), com, new SqlParameter("@per", com1));
            // An empty result clears the items, so no employee from an earlier filter stays
            // tickable.
            if (dtemp2.Rows.Count > 0)
            {
                chkemployeelist.DataSource = dtemp2;
                chkemployeelist.DataTextField = dtemp2.Columns[1].ToString();
                chkemployeelist.DataValueField = dtemp2.Columns[0].ToString();
                chkemployeelist.DataBind();
            }
            else
            {
                chkemployeelist.Items.Clear();
                chkemployeelist.DataBind();
            }
        }
        catch (Exception ec)
        {
        }
    }
    /// <summary>
    /// Works like fillemployeeDesig without the designation clause: qry4 is emptied, so ticked
    /// designations do not narrow this list. The handlers for company, branch, designation and
    /// employee-mode changes call this method.
    /// </summary>
    private void fillemployee()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";
  
        if (FewCompany.Checked)
        {
            qry1 = "And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                if (item.Selected)
                { qry1 = qry1 + item.Value + ","; }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }
        else
        {
            qry1 = "And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            { qry1 = qry1 + item.Value + ","; }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }

        // With Allshift1 checked only ticked branches count; otherwise all listed branches do.
        // Items 4 and 9 give "and BranchID in(4,9)".
        if (Allshift1.Checked)
        {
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
            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                qry3 = qry3 + item.Value + ",";
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        }

        // Emptied so that the appended qry4 adds nothing to the query below.
        qry4 = "";

        try
        {
            string com1 = "";

            if (Session["Branch_per"] != null)
            {
                com1 = Session["Branch_per"].ToString();
                if (com1.Length == 0) { com1 = "0"; }
            }
            else
            {
                Session["Branch_per"] = "0";
            }

            // The query text is the same as in fillemployeeDesig: branch permission through @per,
            // then the filter clauses.
            string com = "Select Distinct empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<6    and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + "" + qry2 + "" + qry3 + "" + qry4 + " Order By Empname";

            DataTable dtemp2 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), com, new SqlParameter("@per", com1));
            if (dtemp2.Rows.Count > 0)
            {
                chkemployeelist.DataSource = dtemp2;
                chkemployeelist.DataTextField = dtemp2.Columns[1].ToString();
                chkemployeelist.DataValueField = dtemp2.Columns[0].ToString();
                chkemployeelist.DataBind();
            }
            else
            {
                chkemployeelist.Items.Clear();
                chkemployeelist.DataBind();
            }
        }
        catch (Exception ec)
        {
        }
    }
    /// <summary>
    /// With Allshift1 checked, reloads the departments that have employees in the ticked branches;
    /// otherwise reloads the full department list from
    /// TelreVo.BusinessObject.SelectMst_DepartmentList.
    /// </summary>
    private void Filldepartment()
    {
        string branch = "";
        DataTable dtdepart;      
        if (Allshift1.Checked)
        {
            qry1 = "BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {
                if (item.Selected)
                {
                    branch = branch + item.Value + ",";
                }
            }
            // Ticking 3 and 7 leaves "3,7,". Dropping the comma and adding ")" gives "3,7)", which
            // closes the IN list; the literal ")" in the query then closes the DeptId subquery:
            // "...BranchId in (3,7)) order by dept_name".
            if (branch.Length >1)
            {
                branch = branch.Remove(branch.Length - 1);
                branch = branch + ")";
            }

            // With no branch ticked the list text stays empty and the query cannot parse; the
            // catch then leaves the department list as it was.
            try
            {


                dtdepart = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Department Where DeptId in(Select DeptId  from Mst_Employee  WHere BranchId in (" + branch + ") order by dept_name");
                chkdepartmentlist.DataSource = dtdepart;
                chkdepartmentlist.DataTextField = dtdepart.Columns[1].ToString();
                chkdepartmentlist.DataValueField = dtdepart.Columns[0].ToString();
                chkdepartmentlist.DataBind();
            }
            catch (Exception ex)
            {

            }

        }

        else
        {
            dtdepart = TelreVo.BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = dtdepart;
            chkdepartmentlist.DataTextField = dtdepart.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dtdepart.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }
    }


    /// <summary>
    /// Applies the shift chosen in Cboshift1 to employees over the From–To range through
    /// TelreVo.BusinessObject.UpdateShiftDateRange, one call per employee, and then shows a success
    /// or failure alert.
    /// </summary>
    protected void cmdShowReport_Click(object sender, EventArgs e)
    {
        try
        {
            qry4 = "";  
            ConnectMachine Check = new ConnectMachine();


            // Persian dates are read as year at 0–3, month at 5–6 and day at 8–9, and
            // Database.getEnglishDate converts them to the dd/MM/yyyy form the lines below expect.
            // Text shorter than ten characters throws and ends in the failure alert.
            if (Convert.ToString(Session["language"]) == "Persian")
            {
                txtdate.Text = Database.getEnglishDate(txtdate1.Text.Substring(0, 4), txtdate1.Text.Substring(5, 2), txtdate1.Text.Substring(8, 2), "dd/MM/yyyy");
                txttodate.Text = Database.getEnglishDate(txttodate1.Text.Substring(0, 4), txttodate1.Text.Substring(5, 2), txttodate1.Text.Substring(8, 2), "dd/MM/yyyy");
            }

            String fromdate, todate;
            // Rearranges dd/MM/yyyy into yyyy/MM/dd by position: day from 0–1, month from 3–4,
            // year from 6–9.
            fromdate = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
            todate = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);

            #region ShiftChang
            // In all-employees mode every listed employee is updated whatever its tick state;
            // otherwise only ticked ones are. The list itself has already been narrowed by the
            // company, branch and department choices.
            if (optAllemployee.Checked)
            {
                foreach (ListItem item in chkemployeelist.Items)
                {
                    // Each id is sent with a trailing "|", so empid 12 goes as "12|", the same
                    // pipe-terminated form cmdShowReport11_Click builds for several ids.
                    TelreVo.BusinessObject.UpdateShiftDateRange(fromdate, todate, Cboshift1.Text, item.Value + '|');
                }
            }
            else
            {
                // Each employee is a separate call, so a failure partway through leaves the
                // earlier employees already updated before the failure alert appears.
                foreach (ListItem item in chkemployeelist.Items)
                {
                    if (item.Selected)
                    {
                        TelreVo.BusinessObject.UpdateShiftDateRange(fromdate, todate, Cboshift1.Text, item.Value + '|');
                    }
                }
            }
            #endregion
            // Registered under the key "vv"; the catch uses the same key, and only one of the two
            // runs per click.
            string message = "<script> alert('Message: Shift Change Successfully.')</script>";
            this.Page.RegisterStartupScript("vv", message);
        
        }
        catch (Exception ex)
        {
            this.Page.RegisterStartupScript("vv", "<script> alert('Message: Shift Change Failed.')</script>");
        }
    }

    protected void btnClose_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }

    /// <summary>
    /// Empty handler; the date boxes are read only when a button handler runs.
    /// </summary>
    protected void txtdate_TextChanged1(object sender, EventArgs e)
    {
    }

    protected void txttodate_TextChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Ticks every company and reloads the branch list with all permitted branches from Branch_per,
    /// sorted by company. The rebind replaces the branch items, so earlier branch ticks are lost.
    /// Unchecking does nothing.
    /// </summary>
    protected void SelectAllCommany_CheckedChanged(object sender, EventArgs e)
    {

        if (SelectAllCommany.Checked)
        {
            foreach (ListItem item in chkcompanylist.Items)
            {
                item.Selected = true;
            }
        }
        if (SelectAllCommany.Checked)
        {
            DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch where BranchId in(select Item from dbo.SplitString(@per, ',')) order by CompanyID", new SqlParameter("@per", Convert.ToString(Session["Branch_per"])));
            Chkshiftlist.DataSource = dt;
            Chkshiftlist.DataTextField = dt.Columns[1].ToString();
            Chkshiftlist.DataValueField = dt.Columns[0].ToString();
            Chkshiftlist.DataBind();
        }
    }

    /// <summary>
    /// Cascades downwards in order: branches first, then departments from the branch list, then
    /// employees from all three, so each step reads the list the step before it just bound.
    /// </summary>
    protected void chkcompanylist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillBranch();
        Filldepartment();
        fillemployee();
    }

    /// <summary>
    /// Ticks all branches before refilling departments and employees, so both steps see every
    /// branch as selected.
    /// </summary>
    protected void Allshift_CheckedChanged(object sender, EventArgs e)
    {
        if (Allshift.Checked)
        {
            foreach (ListItem item in Chkshiftlist.Items)
            {
                item.Selected = true;
            }
        }
        Filldepartment();
        fillemployee();
    }

    /// <summary>
    /// A change of branch mode refreshes only the employee list; departments are not reloaded here.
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
    /// Department changes go through fillemployeeDesig, the only path that also applies the
    /// designation clause.
    /// </summary>
    protected void chkdepartmentlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployeeDesig();
    }

    /// <summary>
    /// Only ticks the designations; no employee refresh follows.
    /// </summary>
    protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
    {
        if (RadioButton1.Checked)
        {
            foreach (ListItem item in ChkDesignationList.Items)
            {
                item.Selected = true;
            }
        }
    }

    /// <summary>
    /// Ticks all employees, sets the list's enabled state from the two radios, then rebinds through
    /// fillemployee. A successful rebind drops those ticks, which has no effect on the update
    /// because cmdShowReport_Click ignores ticks in this mode.
    /// </summary>
    protected void optAllemployee_CheckedChanged(object sender, EventArgs e)
    {
        if (optAllemployee.Checked)
        {
            foreach (ListItem item in chkemployeelist.Items)
            {
                item.Selected = true;
            }
        }
        if (optFewEmployee.Checked)
        {
            chkemployeelist.Enabled = true;
        }
        if (optAllemployee.Checked)
        {
            chkemployeelist.Enabled = false;
        }
        fillemployee();
    }

    /// <summary>
    /// Designation ticks are not part of fillemployee's query, so the refreshed list is not
    /// narrowed by them.
    /// </summary>
    protected void ChkDesignationList_SelectedIndexChanged(object sender, EventArgs e)
    {        
        fillemployee();
    }

    /// <summary>
    /// Only enables the list; it neither filters nor clears ticks.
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

    protected void OptLeaveBalance_CheckedChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// CheckBox1 to CheckBox5 tick or untick every item of the company, branch, department,
    /// designation and employee lists respectively, without refreshing the lists that depend on
    /// them.
    /// </summary>
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox1.Checked)
        {
            foreach (ListItem item in chkcompanylist.Items)
            {
                item.Selected = true;
            }
        }
        else
        {
            foreach (ListItem item in chkcompanylist.Items)
            {
                item.Selected = false;
            }
        }
       
    }

    protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox2.Checked)
        {
            foreach (ListItem item in Chkshiftlist.Items)
            {
                item.Selected = true;
            }
        }
        else
        {
            foreach (ListItem item in Chkshiftlist.Items)
            {
                item.Selected = false;
            }
        }
     
    }

    protected void CheckBox3_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox3.Checked)
        {
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                item.Selected = true;
            }
        }
        else
        {
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                item.Selected = false;
            }
        }
        
    }

    protected void CheckBox4_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox4.Checked)
        {
            foreach (ListItem item in ChkDesignationList.Items)
            {
                item.Selected = true;
            }
        }
        else
        {
            foreach (ListItem item in ChkDesignationList.Items)
            {
                item.Selected = false;
            }
        }
    }

    protected void CheckBox5_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox5.Checked)
        {
            foreach (ListItem item in chkemployeelist.Items)
            {
                item.Selected = true;
            }
        }
        else
        {
            foreach (ListItem item in chkemployeelist.Items)
            {
                item.Selected = false;
            }
        }
    }

    /// <summary>
    /// Switching the company mode triggers no refresh; the mode is read the next time a list
    /// handler runs.
    /// </summary>
    protected void FewCompany_CheckedChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Empty handler; the chosen shift is read only when cmdShowReport_Click runs.
    /// </summary>
    protected void Cboshift1_SelectedIndexChanged(object sender, EventArgs e)
    {
    }


    /// <summary>
    /// Builds a month grid with one row per employee and one column per day, holding the shift
    /// recorded in tran_attendance. The employee ids are joined as "12|15|" and passed to
    /// InsertEmpId, and the queries below pick employees through dbo.Temp_empid.
    /// </summary>
    protected void cmdShowReport11_Click(object sender, EventArgs e)
    {

        #region Employee
        if (optFewEmployee.Checked)
        {
            qry4 = "";
            foreach (ListItem item in chkemployeelist.Items)
            {
                if (item.Selected)
                {
                    qry4 = qry4 + item.Value + '|';
                }
            }
        }
        else
        {
            qry4 = "";
            // Outside few-employees mode every listed employee goes in, ticked or not; an empty
            // list gives an empty string.
            foreach (ListItem item in chkemployeelist.Items)
            {
                qry4 = qry4 + item.Value + '|';
            }
        }
        TelreVo.BusinessObject.InsertEmpId(qry4);

        DataTable TDtChangeShift = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Empid, CardNo,empcode from  dbo.Mst_EMployee where  Empid in(Select Empid  from  dbo.Temp_empid)");

        #endregion

        #region wdays

        string fromdate,todate;
        // Rearranges the dd/MM/yyyy text from txtdate11 into yyyyMMdd with no separators, matching
        // CONVERT style 112 on dateoffice. Equal-width digit strings sort as text in date order,
        // so BETWEEN works on the strings.
        fromdate = txtdate11.Text.Substring(6, 4) + txtdate11.Text.Substring(3, 2) + txtdate11.Text.Substring(0, 2);
        todate = txttodate11.Text.Substring(6, 4) + txttodate11.Text.Substring(3, 2) + txttodate11.Text.Substring(0, 2);
        // Doubling single quotes keeps any quote in the text from ending the SQL literal.
        fromdate = fromdate.Replace("'", "''");
        todate = todate.Replace("'", "''");

        #endregion


        string strCommand1;
        // Each attendance row is tagged 'Date' plus its day of month, so day 7 becomes Date7.
        // PIVOT then takes MAX(SHIFTATTENDED) per employee and tag, giving columns Date1 to
        // Date31, with NULL for days that have no row. In a range that spans two months, equal day
        // numbers share one column and keep the larger value.
        strCommand1 = "Select empid,empname, Date1, Date2, Date3,Date4,Date5,Date6,Date7,Date8,Date9,Date10,Date11, Date12, Date13,Date14,Date15,Date16,Date17,Date18,Date19,Date20,Date21, Date22, Date23,Date24,Date25,Date26,Date27,Date28,Date29,Date30,Date31 From(  Select ta.empid,m.empname, ta.SHIFTATTENDED,    'Date'+      cast(day(ta.dateoffice)      as varchar(10)) ColumnSequence  from tran_attendance ta,mst_employee m where  m.empid=ta.empid  and   ta.empid in (Select Empid  from  dbo.Temp_empid) and convert(varchar,ta.dateoffice,112) between '"+fromdate+"' and '"+todate+"' ) Temp pivot(  max(SHIFTATTENDED)  for ColumnSequence in (Date1, Date2, Date3,Date4,Date5,Date6,Date7,Date8,Date9,Date10,Date11, Date12, Date13,Date14,Date15,Date16,Date17,Date18,Date19,Date20,Date21, Date22, Date23,Date24,Date25,Date26,Date27,Date28,Date29,Date30,Date31)) Piv";
        
    
        System.Data.DataTable dtmisspunch = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), strCommand1);
      
        // This text is shown when the pivot returns no rows.
        GridView1.EmptyDataText = "No Data Found";
        GridView1.DataSource = dtmisspunch;
        GridView1.DataBind();
   

    }

    protected void btnload_Click(object sender, EventArgs e)
    {
    }

    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {

    }

    protected void GridView1_RowUpdated(object sender, GridViewUpdatedEventArgs e)
    {
    }


    /// <summary>
    /// Editing needs a rebind: the edit index is stored, then the grid query runs again so
    /// RowDataBound can fill the 31 dropdowns of that row.
    /// </summary>
    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        GridView1.EditIndex = e.NewEditIndex;
        cmdShowReport11_Click(null, null);
    }


    /// <summary>
    /// Leaving edit mode also means rebuilding the grid from the database.
    /// </summary>
    protected void GridView1_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {

        GridView1.EditIndex = -1;
        cmdShowReport11_Click(null, null);
    }




    /// <summary>
    /// For the row in edit mode, fills the dropdowns ddlSubCategories1 to ddlSubCategories31 with
    /// the shift list and shows each day's current shift. RowState is a set of flags, so the
    /// bitwise test also catches an edited alternating row.
    /// </summary>
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            // The shift list is queried once for each of the 31 dropdowns. After binding, the
            // first item in ShiftCode order is selected. Its display text is then overwritten with
            // the day's value rather than a matching item being chosen, so the box opens showing
            // the current shift while that item's value stays unchanged.
            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories1");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            // The lookup "date1" finds the pivot column "Date1" because DataTable matches column
            // names without regard to case when no exact-case column exists. A NULL day gives an
            // empty string.
            ddlSubCategories.SelectedItem.Text = rowView["date1"].ToString();

        }

        // Same steps for day 2; the blocks for days 3 to 31 repeat them, changing only the control
        // suffix and the column name.
        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories2");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date2"].ToString();

        }

        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories3");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date3"].ToString();

        }


        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories4");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date4"].ToString();

        }


        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories5");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date5"].ToString();
        }


        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories6");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date6"].ToString();

        }


        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories7");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date7"].ToString();
        }

        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories8");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date8"].ToString();

        }


        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories9");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date9"].ToString();

        }

        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories10");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date10"].ToString();

        }

        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories11");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date11"].ToString();

        }


        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories12");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date12"].ToString();
        }


        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories13");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date13"].ToString();

        }


        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories14");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date14"].ToString();

        }


        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories15");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date15"].ToString();
        }


        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories16");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date16"].ToString();

        }


        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories17");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date17"].ToString();

        }

        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories18");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date18"].ToString();

        }

        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories19");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date19"].ToString();
        }


        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories20");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date20"].ToString();

        }


        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories21");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date21"].ToString();

        }

        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories22");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date22"].ToString();

        }

        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories23");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date23"].ToString();

        }


        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories24");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date24"].ToString();

        }


        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories25");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date25"].ToString();
        }


        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories26");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date26"].ToString();

        }


        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories27");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date27"].ToString();

        }

        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories28");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date28"].ToString();

        }

        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories29");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date29"].ToString();

        }


        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories30");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date30"].ToString();

        }


        // Day 31 is filled for every month; where the month has fewer days the pivot column is
        // NULL and the box shows empty text.
        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) > 0)
        {

            DropDownList ddlSubCategories = (DropDownList)e.Row.FindControl("ddlSubCategories31");
            ddlSubCategories.DataTextField = "ShiftCode";
            ddlSubCategories.DataValueField = "ShiftId";
            ddlSubCategories.DataSource = RetrieveSubCategories();
            ddlSubCategories.DataBind();

            DataRowView rowView = e.Row.DataItem as DataRowView;
            ddlSubCategories.SelectedItem.Text = rowView["date31"].ToString();

        }

    }



    /// <summary>
    /// Shift choices for the edit dropdowns: ShiftId -1 "Select" and 0 "OFF", followed by every
    /// Mst_Shift row. The ORDER BY applies to the whole union, so "OFF" and "Select" sort
    /// alphabetically among the real codes instead of staying at the top.
    /// </summary>
    private DataTable RetrieveSubCategories()
    {
        return Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " SELECT     -1 as ShiftId, 'Select' as ShiftCode  union all SELECT   0  as ShiftId, 'OFF' as ShiftCode  union all SELECT   [ShiftId],[ShiftCode]  FROM [Mst_Shift]  Order by [ShiftCode]");
    }

    /// <summary>
    /// Writes back each of the 31 day dropdowns of the edited row. The employee id comes from the
    /// row's data key. Each day sits in its own try, so a missing control or a failed update for
    /// one day does not stop the rest.
    /// </summary>
    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
       string recid = GridView1.DataKeys[e.RowIndex].Value.ToString();
        GridViewRow row = GridView1.Rows[e.RowIndex];

        try
        {
            #region One-31

            // The selected item's text, not its value, is passed on, and UpdateProduct writes it
            // into SHIFTATTENDED. Because RowDataBound renamed the preselected item to the current
            // shift, an untouched day writes back its existing value.
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories1");          
            UpdateProduct(recid, "01", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories2");           
            UpdateProduct(recid, "02", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories3");            
            UpdateProduct(recid, "03", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories4");           
            UpdateProduct(recid, "04", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories5");         
            UpdateProduct(recid, "05", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories6");           
            UpdateProduct(recid, "06", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories7");       
            UpdateProduct(recid, "07", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories8");          
            UpdateProduct(recid, "08", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories9");          
            UpdateProduct(recid, "09", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories10");         
            UpdateProduct(recid, "10", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories11");         
            UpdateProduct(recid, "11", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories12");          
            UpdateProduct(recid, "12", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories13");         
            UpdateProduct(recid, "13", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories14");          
            UpdateProduct(recid, "14", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories15");            
            UpdateProduct(recid, "15", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories16");          
            UpdateProduct(recid, "16", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories17");           
            UpdateProduct(recid, "17", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories18");          
            UpdateProduct(recid, "18", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories19");          
            UpdateProduct(recid, "19", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories20");          
            UpdateProduct(recid, "20", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories21");          
            UpdateProduct(recid, "21", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories22");        
            UpdateProduct(recid, "22", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories23");           
            UpdateProduct(recid, "23", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories24");          
            UpdateProduct(recid, "24", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories25");         
            UpdateProduct(recid, "25", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories26");          
            UpdateProduct(recid, "26", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories27");            
            UpdateProduct(recid, "27", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories28");           
            UpdateProduct(recid, "28", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories29");          
            UpdateProduct(recid, "29", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories30");         
            UpdateProduct(recid, "30", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }

        try
        {
            // Day 31 is tried for every month; in shorter months the date matches no attendance
            // row and nothing changes.
            DropDownList ddlSubCategories = (DropDownList)row.FindControl("ddlSubCategories31");         
            UpdateProduct(recid, "31", ddlSubCategories.SelectedItem.Text);
        }
        catch (Exception ec) { }



        #endregion

        // Leaves edit mode and rebuilds the grid from the stored values.
        GridView1.EditIndex = -1;
        cmdShowReport11_Click(null, null);


    }

    /// <summary>
    /// Sets SHIFTATTENDED for one employee on one day and then reruns the grid query. The day
    /// arrives as a two-character string, and the month and year always come from txtdate11, so
    /// edits land in the From date's month whatever the To date is.
    /// </summary>
    private void UpdateProduct(string RecId, string date,string shiftNmae)
    {       
        // Day text such as "07" is parsed and padded through CommonFunctions.PrefixZero with a
        // width argument of 2.
        string dt=CommonFunctions.PrefixZero(int.Parse(date), 2);      
        string newdate;
         // Builds dd/MM/yyyy to match CONVERT style 103 on dateoffice: day "07" joins the From
         // text's characters 3–4 and 6–9 as "07/" + month + "/" + year.
         newdate = dt + '/' + txtdate11.Text.Substring(3, 2) + '/' + txtdate11.Text.Substring(6, 4);
      
        try
        {
            // Only an empty shift text skips the update; "Select" and "OFF" are written as given.
            if (shiftNmae != "")
            {
                // The employee id is parsed as an int, and quotes in the shift name and date are
                // doubled so they stay inside their literals.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "update tran_Attendance set  SHIFTATTENDED='" + shiftNmae.Replace("'", "''") + "' Where empid=" + int.Parse(RecId) + " and convert(varchar,dateoffice,103)='" + newdate.Replace("'", "''") + "'");                
            }
        }
        catch (Exception ec) { }
        // Runs once per day, so updating one row reruns the grid query 31 times, plus once more in
        // GridView1_RowUpdating.
        cmdShowReport11_Click(null, null);
    }


    protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
}
