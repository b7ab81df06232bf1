/*
 * Lets a user set opening leave balances for a year across a filtered set of employees, and adds
 * each employee's positive leftover from the previous year for leave types marked as accruing. On
 * first load Page_Load checks the session and an access right, fills the company, branch,
 * department, designation and employee check lists from the database, and lays out up to six leave
 * types in fixed label and textbox pairs whose tooltips carry the leave type id and the accrual
 * flag. Filter postbacks rebuild SQL fragments in the shared qry fields and rebind the employee
 * list through fillemployee or fillemployeeDesig. cmdsave_Click hands the chosen employee ids to
 * InsertEmpId, then for each visible leave type reads Temp_EmpId, totals last year's balances,
 * calls Update_MstLeaveOpening and AddCarriedBalance, and redirects to Welcome.aspx.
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

public partial class LeaveBalance_Entry : System.Web.UI.Page
{
    /// <summary>
    /// SQL WHERE fragments that the filter methods rebuild and then read in the query they run. As
    /// page fields they start afresh on each request, so nothing carries over between postbacks
    /// except through the controls. In cmdsave_Click, qry4 is reused to hold the pipe-separated
    /// employee id list.
    /// </summary>
    public string qry1;
    public string qry2;
    public string qry3;
    public string qry4 = "";
    public string qry5;
    public string qry6;

    public string shiftcode;
    public string empid;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Marks the response as not cacheable, so the browser requests the page again instead of
        // showing a stored copy with old lists.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // All setup below runs only on the first request. On postbacks the controls keep their
        // items, selections, visibility and tooltips through view state, and the event handlers
        // and cmdsave_Click depend on that.
        if (!IsPostBack)
        {
            // A menutype of "H" selects the full-width container class; any other value gets the
            // fixed-width one.
            if (Database.menutype == "H")
            {
                Leavebalance.Attributes.Add("class", "container-fluid");
            }
            else
            {
                Leavebalance.Attributes.Add("class", "container");
            }
            // The year box defaults to the server's current year. cmdsave_Click reads last year's
            // balances from this value minus one and writes openings for this value.
            txtyear.Text = DateTime.Now.Year.ToString();

            if (Session["language"] != null)
            {
                // The session language value names an XML file in App_Data whose
                // LeaveBalance_Entry table supplies the captions for the labels and buttons.
                string xmls = Session["language"].ToString().Trim();

                // The directory gets a trailing separator, so the prefix test below cannot match a
                // sibling folder whose name merely begins with the same letters.
                string langDir = System.IO.Path.GetFullPath(Server.MapPath("~/App_Data/"));
                if (!langDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    langDir = langDir + System.IO.Path.DirectorySeparatorChar;
                }
                // GetFullPath resolves any relative segments in the language value, so the result
                // can be compared against the directory prefix.
                string langFile = System.IO.Path.GetFullPath(System.IO.Path.Combine(langDir, xmls + ".xml"));
                System.Data.DataSet ds = new System.Data.DataSet();
                // A path that resolves outside App_Data is not read. ds then has no tables, the
                // caption block below is skipped, and the captions from the markup remain.
                if (langFile.StartsWith(langDir, StringComparison.OrdinalIgnoreCase))
                {
                    System.Xml.XmlTextReader xmlreader = new System.Xml.XmlTextReader(langFile);
                    // With no resolver set, the reader does not fetch external entities or
                    // documents that the XML refers to.
                    xmlreader.XmlResolver = null;
                    ds.ReadXml(xmlreader);
                    xmlreader.Close();
                }

                if (ds.Tables.Count != 0)
                {
                    // Every caption comes from row 0 of the LeaveBalance_Entry table, with one
                    // column per control named after that control.
                    lblAddEditLeaveOpeningEntry.Text = ds.Tables["LeaveBalance_Entry"].Rows[0]["lblAddEditLeaveOpeningEntry"].ToString();
                    lblLeaveOpeningEntry.Text = ds.Tables["LeaveBalance_Entry"].Rows[0]["lblLeaveOpeningEntry"].ToString();
                    lblYearName.Text = ds.Tables["LeaveBalance_Entry"].Rows[0]["lblYearName"].ToString();

                    lblselectioncriteria.Text = ds.Tables["LeaveBalance_Entry"].Rows[0]["lblselectioncriteria"].ToString();
                    lblAllCompany.Text = ds.Tables["LeaveBalance_Entry"].Rows[0]["lblAllCompany"].ToString();
                    lblFewCompany.Text = ds.Tables["LeaveBalance_Entry"].Rows[0]["lblFewCompany"].ToString();
                    lblAllBranch.Text = ds.Tables["LeaveBalance_Entry"].Rows[0]["lblAllBranch"].ToString();
                    lblFewBranch.Text = ds.Tables["LeaveBalance_Entry"].Rows[0]["lblFewBranch"].ToString();
                    lblAllDepartment.Text = ds.Tables["LeaveBalance_Entry"].Rows[0]["lblAllDepartment"].ToString();
                    lblFewDepartment.Text = ds.Tables["LeaveBalance_Entry"].Rows[0]["lblFewDepartment"].ToString();
                    lblAllDesignation.Text = ds.Tables["LeaveBalance_Entry"].Rows[0]["lblAllDesignation"].ToString();
                    lblFewDesignation.Text = ds.Tables["LeaveBalance_Entry"].Rows[0]["lblFewDesignation"].ToString();
                    lblAllemployee.Text = ds.Tables["LeaveBalance_Entry"].Rows[0]["lblAllemployee"].ToString();
                    lblFewEmployee.Text = ds.Tables["LeaveBalance_Entry"].Rows[0]["lblFewEmployee"].ToString();

                    cmdchangeshift.Text = ds.Tables["LeaveBalance_Entry"].Rows[0]["cmdchangeshift"].ToString();
                    cmdcancel.Text = ds.Tables["LeaveBalance_Entry"].Rows[0]["cmdcancel"].ToString();
                }
            }            
            // Without a logged-in user id the request goes to Default.aspx. The captions above are
            // set before this check and do not need a user.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            // CheckRights sends the user to welcome.aspx when the needed right is missing. It has
            // to run after the uid check, because it reads Session["uid"] into its query.
            CheckRights();
            // Tried on every first load; see AddHolidayEmpidColumn for what happens once the
            // column exists.
            AddHolidayEmpidColumn();

            //Company Selecting

            string companyper = "";
            // Company_per holds a comma-separated list of company ids that is placed directly into
            // the IN list. When it is empty, the company list is left unbound.
            if (Session["Company_per"].ToString().Length > 0)
            {
                companyper = Session["Company_per"].ToString();
              
                string query1 = ("Select Distinct CompanyId,Companyname from dbo.Mst_Company where   CompanyId in(" + companyper + ")  order By CompanyId ");
                // Session["con"] holds the connection string that every Database call on this page
                // uses.
                System.Data.DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), query1);
                chkcompanylist.DataSource = dt;
                // The first column of each result becomes the item value and the second the
                // visible text, so the column order in these queries matters.
                chkcompanylist.DataTextField = dt.Columns[1].ToString();
                chkcompanylist.DataValueField = dt.Columns[0].ToString();
                chkcompanylist.DataBind();
            }
            string branchper = "";
            // An empty branch permission becomes "0", so the IN list stays valid SQL and matches
            // only a branch with id 0. A missing one is also written back to the session, so later
            // handlers read "0" too.
            if (Session["Branch_per"] != null)
            {
                branchper = Session["Branch_per"].ToString();
                int branchpercount = branchper.Length;
                if (branchpercount == 0) branchper = "0";
            }
            else
            {
                Session["Branch_per"] = "0"; branchper = "0";
            }
            string query2 = "Select  BranchId,Branch_name from   dbo.Mst_Branch where BranchId in(" + branchper + ") Order By  Branch_Name ";
            // The branch check list, Chkshiftlist, shows the permitted branches ordered by name.
            System.Data.DataTable dt2 = Database.ExecuteTextDataTable(Session["con"].ToString(), query2);
            Chkshiftlist.DataSource = dt2;
            Chkshiftlist.DataTextField = dt2.Columns[1].ToString();
            Chkshiftlist.DataValueField = dt2.Columns[0].ToString();
            Chkshiftlist.DataBind();

            // Departments are limited to those with at least one employee in a permitted branch.
            // Columns 0 and 1 of mst_Department become the value and the text.
            string query3 = "Select Distinct * from dbo.mst_Department  where Deptid in(Select Distinct DeptID  from dbo.mst_employee Where  BranchId in(" + branchper + ")) order by dept_name";
            System.Data.DataTable dt3 = Database.ExecuteTextDataTable(Session["con"].ToString(), query3);
            chkdepartmentlist.DataSource = dt3;
            chkdepartmentlist.DataTextField = dt3.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dt3.Columns[0].ToString();
            chkdepartmentlist.DataBind();

            // All designations are listed, with no permission filter.
            string query4 = "Select Distinct * from dbo.mst_designation  Order by  Desig_name";
            System.Data.DataTable dt4 = Database.ExecuteTextDataTable(Session["con"].ToString(),query4);
            ChkDesignationList.DataSource = dt4;
            ChkDesignationList.DataTextField = dt4.Columns[1].ToString();
            ChkDesignationList.DataValueField = dt4.Columns[0].ToString();
            ChkDesignationList.DataBind();
            qry1 = "";
            qry2 = "";
            qry3 = "";

            // The employee list is enabled only under the few-employees option. The markup decides
            // which option starts checked.
            if (optFewEmployee.Checked == true)
            {
                chkemployeelist.Enabled = true;
            }
            if (optAllemployee.Checked == true)
            {
                chkemployeelist.Enabled = false;
            }

            //Company Condition
            if (FewCompany.Checked == true)
            {
                // Unlike the later fragments, this one has no leading "and", because the employee
                // query below already puts "and " before it.
                qry1 = "companyid in(";
                foreach (ListItem item in chkcompanylist.Items)
                {
                    if (item.Selected)
                    {
                        qry1 = qry1 + item.Value + ",";
                    }
                }
                // Selected ids are joined with commas, and the trailing comma is removed. With
                // companies 3 and 5 selected this gives "companyid in(3,5)". With none selected
                // there is no trailing comma, so NULL is appended, giving "companyid in(NULL)",
                // which matches no row.
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ')';
            }
            else
            {
                qry1 = "";
            }
            // Branch   
            if (Allshift1.Checked == true)
            {
                // Allshift1 checked means only the chosen branches count. The fragment starts with
                // "and" so that it can follow the company fragment.
                qry2 = "and BranchID in(";
                foreach (ListItem item in Chkshiftlist.Items)
                {
                    if (item.Selected)
                    {
                        qry2 = qry2 + item.Value + ",";
                    }
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ')';
            }
            else
            {
                qry2 = "";
            }
            // Department
            if (optfewDesignation.Checked == true)
            {
                // The department fragment depends on the optfewDesignation option and the
                // department list, and is built the same way as the company fragment.
                qry3 = "and deptid in(";
                foreach (ListItem item in chkdepartmentlist.Items)
                {
                    if (item.Selected)
                    {
                        qry3 = qry3 + item.Value + ",";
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
            // When no fragment was built, " empid=empid " follows the "and " in the employee
            // query. The WHERE clause then still ends in a complete condition, which every row
            // with a non-null empid satisfies.
            if (qry1.Length == 0 && qry2.Length == 0 && qry3.Length == 0)
            {
                qry4 = " empid=empid ";
            }

            //  Employee Selecting 
            try
            {
                // Reads the branch permission again under the same rule as above, with an empty
                // value becoming "0".
                if (Session["Branch_per"] != null)
                {
                    branchper = Session["Branch_per"].ToString();
                    int branchpercount = branchper.Length;
                    if (branchpercount == 0) branchper = "0";
                }
                else
                {
                    Session["Branch_per"] = "0";
                }
                // Only active employees whose ReginDate is shorter than one character are listed,
                // shown as card number, " : ", name. Trace with no filters and permission "4,7":
                // "... branchid in(4,7) and  empid=empid  Order By Empname".
                string query = "Select empid,cardno+' : '+empname  as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<1 and branchid in(" + branchper + ") and " + qry1 + qry2 + qry3 + qry4 + " Order By Empname";
                // Any failure in running or binding this query lands in the empty catch, and the
                // employee list stays unbound.
                System.Data.DataTable dt1 = TelreVo.BusinessObject.Select_GetQuery(query);
                chkemployeelist.DataSource = dt1;
                chkemployeelist.DataTextField = dt1.Columns[1].ToString();
                chkemployeelist.DataValueField = dt1.Columns[0].ToString();
                chkemployeelist.DataBind();
            }
            catch (Exception ex)
            {

            }

            //Select LeaveType
            {
                // Leave types are placed into six fixed label and textbox slots. A leave type is
                // processed on save only if its slot is filled here.
                System.Data.DataTable dtx = TelreVo.BusinessObject.SelectMst_LeaveTypeAll();
                {
                    if (dtx.Rows.Count > 0)
                    {
                        // The row index picks the slot: rows 0 to 5 go to Label1/txt1,
                        // Label3/txt2, Label4/txt3, Label5/txt4, Label6/txt5 and Label8/txt6. Rows
                        // after the sixth get no slot, and slots with no row stay hidden.
                        for (int i = 0; i <= dtx.Rows.Count - 1; i++)
                        {
                            if (i == 0)
                            {
                                // The label text holds the leave code and the label tooltip holds
                                // the leave type id. cmdsave_Click reads both back on postback,
                                // using the code in its query and the id for the update.
                                Label1.Text = dtx.Rows[i]["LtypeCode"].ToString();
                                Label1.ToolTip = dtx.Rows[i]["LeaveTypeId"].ToString();
                                Label1.Visible = true;
                                txt1.Visible = true;
                                // The textbox tooltip carries isAccrual. cmdsave_Click carries a
                                // previous balance forward only when this text, trimmed, is "Yes".
                                txt1.ToolTip = dtx.Rows[i]["isAccrual"].ToString();
                            }

                            if (i == 1)
                            {
                                Label3.Text = dtx.Rows[i]["LtypeCode"].ToString();
                                Label3.Visible = true;
                                Label3.ToolTip = dtx.Rows[i]["LeaveTypeId"].ToString();
                                txt2.Visible = true;
                                txt2.ToolTip = dtx.Rows[i]["isAccrual"].ToString();
                            }

                            if (i == 2)
                            {
                                Label4.Text = dtx.Rows[i]["LtypeCode"].ToString();
                                Label4.ToolTip = dtx.Rows[i]["LeaveTypeId"].ToString();
                                Label4.Visible = true;
                                txt3.Visible = true;
                                txt3.ToolTip = dtx.Rows[i]["isAccrual"].ToString();
                            }

                            if (i == 3)
                            {
                                Label5.Text = dtx.Rows[i]["LtypeCode"].ToString();
                                Label5.Visible = true;
                                Label5.ToolTip = dtx.Rows[i]["LeaveTypeId"].ToString();
                                txt4.Visible = true;
                                txt4.ToolTip = dtx.Rows[i]["isAccrual"].ToString();
                            }

                            if (i == 4)
                            {
                                Label6.Text = dtx.Rows[i]["LtypeCode"].ToString();
                                Label6.Visible = true;
                                Label6.ToolTip = dtx.Rows[i]["LeaveTypeId"].ToString();
                                txt5.Visible = true;
                                txt5.ToolTip = dtx.Rows[i]["isAccrual"].ToString();
                            }

                            if (i == 5)
                            {
                                Label8.Text = dtx.Rows[i]["LtypeCode"].ToString();
                                Label8.Visible = true;
                                Label8.ToolTip = dtx.Rows[i]["LeaveTypeId"].ToString();
                                txt6.Visible = true;
                                txt6.ToolTip = dtx.Rows[i]["isAccrual"].ToString();
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Tries to add a varchar Empid column to mst_Holiday. Once the column exists, the ALTER fails
    /// and the empty catch absorbs the error, so calling this on every first load leaves the table
    /// as it is.
    /// </summary>
    void AddHolidayEmpidColumn()
    {
        try
        {
            Database.ExecuteText(Session["con"].ToString(), "Alter  Table dbo.mst_Holiday Add Empid varchar(5000)");
        }
        catch (Exception ex)
        {
        }
    }
    /// <summary>
    /// Rebuilds the employee list filtered by company, branch, department and designation. For each
    /// filter, the "few" option keeps only the selected items; otherwise every item in that check
    /// list is used, so even the broad case is limited to what the lists hold. Each fragment starts
    /// with "And" or "and" because it is appended after the branch permission condition.
    /// </summary>
    void fillemployeeDesig()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";
        qry4 = "";

        // With FewCompany set and companies 2 and 9 selected, qry1 becomes " And companyid
        // in(2,9)". With none selected it becomes " And companyid in(NULL)", and the final list
        // comes back empty.
        if (FewCompany.Checked == true)
        {
            qry1 = " And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                if (item.Selected)
                {
                    qry1 = qry1 + item.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }
        else
        {
            // Broad case: every listed company goes into the IN list. An empty company list still
            // gives "in(NULL)".
            qry1 = " And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                qry1 = qry1 + item.Value + ",";
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }
        if (Allshift1.Checked == true)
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
            qry2 = qry2 + ')';
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {
                qry2 = qry2 + item.Value + ",";
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ')';

        }
        // Department fragment, built in the same way: selected departments under
        // optfewDesignation, otherwise all listed departments.
        if (optfewDesignation.Checked == true)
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
            qry3 = qry3 + ')';
        }
        else
        {
            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                qry3 = qry3 + item.Value + ",";
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ')';
        }
        // optFewEmployee0 governs designations here. When it is set, only the ticked designations
        // are used.
        if (optFewEmployee0.Checked == true)
        {
            qry4 = "and DesigID in(";
            foreach (ListItem item in ChkDesignationList.Items)
            {
                if (item.Selected)
                {
                    qry4 = qry4 + item.Value + ",";
                }
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ')';
        }
        else
        {
            qry4 = "and DesigID in(";
            foreach (ListItem item in ChkDesignationList.Items)
            {
                qry4 = qry4 + item.Value + ",";
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ')';
        }
        {
            {
                string branchper = "";
                try
                {
                    branchper = "";
                    // The branch permission is passed as the @per parameter and split on commas by
                    // dbo.SplitString inside the query, instead of being pasted into the text.
                    // Empty becomes "0" as on first load.
                    if (Session["Branch_per"] != null)
                    {
                        branchper = Session["Branch_per"].ToString();
                        int branchpercount = branchper.Length;
                        if (branchpercount == 0) branchper = "0";
                    }
                    else
                    {
                        Session["Branch_per"] = "0";
                    }

                    // Unlike Page_Load's query, this one uses Distinct and keeps employees whose
                    // ReginDate is shorter than 8 characters. Trace: "... branchid in (select Item
                    // from dbo.SplitString(@per, ',')) And companyid in(1)and BranchID in(4)and
                    // deptid in(6)and DesigID in(2) Order By Empname".
                    string query = "Select Distinct empid,cardno+' : ' +empname as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname";
                    System.Data.DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), query, new System.Data.SqlClient.SqlParameter("@per", branchper));
                    // An empty result clears the items instead of binding a table with no rows, so
                    // employees from an earlier filter disappear.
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
        }
    }
    /// <summary>
    /// Refills the department list. With FewCompany set it uses the departments of active employees
    /// in the selected companies; otherwise it uses SelectMst_DepartmentList.
    /// </summary>
    void Filldepartment()
    {
        if (FewCompany.Checked == true)
        {
            // This qry1 has no leading "and" because it follows "where" directly. With none
            // selected it becomes "companyid in(NULL)", and the department list ends up empty.
            qry1 = "companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                if (item.Selected)
                {
                    qry1 = qry1 + item.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
            try
            {
                // e.deptid=d.deptId joins each employee to its department name, and Distinct
                // collapses the many employees of one department into one item. On failure the
                // empty catch leaves the list as it was.
                System.Data.DataTable dt1 = Database.ExecuteTextDataTable(Session["con"].ToString(), "select Distinct e.deptid ,Dept_name  from  dbo.mst_employee e,dbo.Mst_department d  where  " + qry1 + " and e.deptid=d.deptId and e.active=1");                
                chkdepartmentlist.DataSource = dt1;
                chkdepartmentlist.DataTextField = dt1.Columns[1].ToString();
                chkdepartmentlist.DataValueField = dt1.Columns[0].ToString();
                chkdepartmentlist.DataBind();
            }
            catch (Exception ex)
            {
            }
        }
        else
        {
            // Without a company subset, the first two columns of SelectMst_DepartmentList's result
            // become the value and the text.
            System.Data.DataTable dt = TelreVo.BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = dt;
            chkdepartmentlist.DataTextField = dt.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dt.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }
    }
    /// <summary>
    /// Does the same filtering as fillemployeeDesig but without a designation condition. qry4 is
    /// cleared, so designation selections do not affect this list. It runs when the all-employees
    /// option, the branch option or the department selection changes.
    /// </summary>
    void fillemployee()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";

        // Example: FewCompany set with company 1 ticked gives "And companyid in(1)". Unset, every
        // listed company is included.
        if (FewCompany.Checked == true)
        {
            qry1 = "And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                if (item.Selected)
                {
                    qry1 = qry1 + item.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }
        else
        {
            qry1 = "And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                qry1 = qry1 + item.Value + ",";
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }
        // Branch fragment: ticked branches when Allshift1 is set, otherwise every branch in the
        // list, with "in(NULL)" if none.
        if (Allshift1.Checked == true)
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
            qry2 = qry2 + ')';
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {
                qry2 = qry2 + item.Value + ",";
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ')';
        }
        if (optfewDesignation.Checked == true)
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
            qry3 = qry3 + ')';
        }
        else
        {
            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                qry3 = qry3 + item.Value + ",";
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ')';
        }
        // qry4 is emptied, so the designation slot in the shared query text adds nothing here.
        qry4 = "";
        {
            {
                string branchper = "";
                try
                {
                    branchper = "";
                    if (Session["Branch_per"] != null)
                    {
                        branchper = Session["Branch_per"].ToString();
                        int branchpercount = branchper.Length;
                        if (branchpercount == 0) branchper = "0";
                    }
                    else
                    {
                        Session["Branch_per"] = "0";
                    }

                    // This is the same query as in fillemployeeDesig, with the branch permission
                    // passed as @per and the four fragments appended in company, branch,
                    // department, designation order.
                    string query = "Select Distinct empid,cardno+' : ' +empname as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname";
                    System.Data.DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), query, new System.Data.SqlClient.SqlParameter("@per", branchper));
                    // No rows clears the list, so stale employees do not stay visible after a
                    // narrower filter.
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
        }
    }
    /// <summary>
    /// Reads the user's row from Mst_user and scans its per column, a comma-separated list of
    /// numbers, for the value 26. If 26 is absent, the user goes to welcome.aspx. If no user row is
    /// found, there is no redirect.
    /// </summary>
    private void CheckRights()
    {
        // The session user id is trimmed and placed into the query text as it is.
        System.Data.DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString() , "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim() + "");
        if (dt.Rows.Count > 0)
        {
            string temp = "";
            int rightId = 26;
            bool isfind = false;
            // Characters build up a token until a comma, and then the token is compared. For per
            // "3,26," the tokens 3 and 26 are checked and isfind becomes true. A token is compared
            // only when a comma follows it, so with "3,26" the 26 is never compared. Two commas in
            // a row give an empty token, and Convert.ToInt32 throws on it.
            foreach (char ch in dt.Rows[0]["per"].ToString())
            {
                if (ch.ToString() == ",")
                {
                    if (rightId == Convert.ToInt32(temp))
                    {
                        isfind = true;
                    }
                    temp = "";
                }
                else
                {
                    // Trimming each character drops spaces, so " 26," still reads as 26.
                    temp = temp + ch.ToString().Trim();
                }

            }
            if (isfind != true)
            {
                Response.Redirect("welcome.aspx");
            }
        }
    }

    /// <summary>
    /// Builds the employee id list and stores it through InsertEmpId. Then, for each visible leave
    /// type, it totals the previous year's positive balances per employee, sets this year's opening
    /// from that type's textbox and adds the carried amount, and finally redirects to Welcome.aspx.
    /// </summary>
    protected void cmdsave_Click(object sender, EventArgs e)  //'Leave Balance---
    {
        qry4 = "";
        qry6 = "";
        // Under the few-employees option only ticked employees are taken; otherwise every employee
        // in the list is. Ids are joined with "|" and keep a trailing one, for example "101|205|".
        if (optFewEmployee.Checked == true)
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
            foreach (ListItem Item in chkemployeelist.Items)
            {
                qry4 = qry4 + Item.Value + '|';
            }
        }
        // A user of type "emp" can only save for himself: the list is replaced with that user's
        // empid followed by "|".
        if (Session["utype"].ToString() == "emp")
        {
            qry4 = Session["empid"].ToString() + '|';
            TelreVo.BusinessObject.InsertEmpId(qry4);
        }
        else
        {
            // The blocks below read employees back from the Temp_EmpId table, not from this
            // string.
            TelreVo.BusinessObject.InsertEmpId(qry4);
        }
        {
            {
                {
                    {
                        {
                            // Each of the six blocks below handles one slot and runs only if its
                            // textbox was made visible on first load. They differ only in the
                            // label and textbox they use.
                            if (txt1.Visible == true)
                            {
                                // Temp_EmpId supplies the employees to process. carry has one
                                // entry per row, and carry[j] belongs to row j; AddCarriedBalance
                                // relies on that pairing. With no rows, nothing is carried.
                                System.Data.DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select * from Temp_EmpId ");
                                decimal[] carry = new decimal[dt.Rows.Count];

                                for (int j = 0; j <= dt.Rows.Count - 1; j++)
                                {
                                    // y1 is the year before the one in txtyear. A non-numeric year
                                    // throws here, and the save stops.
                                    int y1 = Convert.ToInt32(txtyear.Text) - 1;
                                    // Reads employee j's opening row for last year and this leave
                                    // code. Balance is Opening minus the sum of LeaveValue in
                                    // TRan_Attendance for that code, employee and year; Consume
                                    // sums LeaveAmount and is not used below. Single quotes in the
                                    // label text are doubled before it goes into the literal.
                                    System.Data.DataTable dt1 = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select m.Opening,(select isnull(sum(LeaveAmount),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=" + dt.Rows[j]["Empid"].ToString() + " and year(DateOffice)=" + y1 + ") as Consume,m.Opening-(select isnull(sum(LeaveValue),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=" + dt.Rows[j]["Empid"].ToString() + " and year(DateOffice)=" + y1 + ") as Balance, m.LTypeCode as Leave from  Mst_LeaveOpening m  where Empid=" + dt.Rows[j]["Empid"].ToString() + " and YearNo=" + y1 + "  and m.LtypeCode='" + Label1.Text.Replace("'", "''") + "'");

                                    for (int i = 0; i <= dt1.Rows.Count - 1; i++)
                                    {
                                        try
                                        {
                                            // Only a positive balance is carried, and only when
                                            // the slot's isAccrual tooltip is "Yes". Example:
                                            // Opening 12 and a LeaveValue total of 5 give Balance
                                            // 7, so carry[j] grows by 7; a balance of 0 or -2 adds
                                            // nothing. A null Balance converts to an empty string,
                                            // Convert.ToDecimal throws, and the catch skips that
                                            // row.
                                            if (Convert.ToDecimal(dt1.Rows[i]["Balance"].ToString().Trim()) > 0 && txt1.ToolTip.Trim() == "Yes")
                                            {
                                                carry[j] += Convert.ToDecimal(dt1.Rows[i]["Balance"].ToString().Trim());                                                
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }
                                  
                                }
                                // Sets the year's opening for this leave type from the textbox,
                                // and AddCarriedBalance then adds each employee's carry to the row
                                // this call leaves. An empty or non-numeric textbox throws in
                                // Convert.ToDecimal and ends the save before the later slots run.
                                TelreVo.BusinessObject.Update_MstLeaveOpening(Convert.ToInt32(Label1.ToolTip.ToString()), Convert.ToInt32(txtyear.Text), Convert.ToDecimal(txt1.Text), Label1.Text);
                                AddCarriedBalance(dt, carry, Convert.ToInt32(Label1.ToolTip.ToString()));
                            }
                            {
                                {
                                    {
                                        {
                                            {
                                                // Same steps for the second slot, with Label3 and
                                                // txt2.
                                                if (txt2.Visible == true)
                                                {
                                                    System.Data.DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select * from Temp_EmpId ");
                                                    decimal[] carry = new decimal[dt.Rows.Count];
                                                    for (int j = 0; j <= dt.Rows.Count - 1; j++)
                                                    {
                                                        int y1 = Convert.ToInt32(txtyear.Text) - 1;
                                                        System.Data.DataTable dt2 = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select m.Opening,(select isnull(sum(LeaveAmount),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=" + dt.Rows[j]["Empid"].ToString() + " and year(DateOffice)=" + y1 + ") as Consume,m.Opening-(select isnull(sum(LeaveValue),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=" + dt.Rows[j]["Empid"].ToString() + " and year(DateOffice)=" + y1 + ") as Balance, m.LTypeCode as Leave from  Mst_LeaveOpening m  where Empid=" + dt.Rows[j]["Empid"].ToString() + " and YearNo=" + y1 + "  and m.LtypeCode='" + Label3.Text.Replace("'", "''") + "'");
                                                        for (int i = 0; i <= dt2.Rows.Count - 1; i++)
                                                        {
                                                            try
                                                            {

                                                                if (Convert.ToDecimal(dt2.Rows[i]["Balance"].ToString().Trim()) > 0 && txt2.ToolTip.Trim() == "Yes")
                                                                {
                                                                    carry[j] += Convert.ToDecimal(dt2.Rows[i]["Balance"].ToString().Trim());
                                                                }
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                            }
                                                        }
                                                    }
                                                    // The second slot's textbox value becomes the
                                                    // opening, and then its carries are added.
                                                    TelreVo.BusinessObject.Update_MstLeaveOpening(Convert.ToInt32(Label3.ToolTip.ToString()), Convert.ToInt32(txtyear.Text), Convert.ToDecimal(txt2.Text), Label3.Text);
                                                    AddCarriedBalance(dt, carry, Convert.ToInt32(Label3.ToolTip.ToString()));
                                                }
                                                {
                                                    {
                                                        {
                                                            {
                                                                {
                                                                    // Same steps for the third slot, with Label4 and
                                                                    // txt3.
                                                                    if (txt3.Visible == true)
                                                                    {
                                                                        System.Data.DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select * from Temp_EmpId ");
                                                                        decimal[] carry = new decimal[dt.Rows.Count];
                                                                        for (int j = 0; j <= dt.Rows.Count - 1; j++)
                                                                        {
                                                                            int y1 = Convert.ToInt32(txtyear.Text) - 1;
                                                                            System.Data.DataTable dt3 = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select m.Opening,(select isnull(sum(LeaveAmount),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=" + dt.Rows[j]["Empid"].ToString() + " and year(DateOffice)=" + y1 + ") as Consume,m.Opening-(select isnull(sum(LeaveValue),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=" + dt.Rows[j]["Empid"].ToString() + " and year(DateOffice)=" + y1 + ") as Balance, m.LTypeCode as Leave from  Mst_LeaveOpening m  where Empid=" + dt.Rows[j]["Empid"].ToString() + " and YearNo=" + y1 + "  and m.LtypeCode='" + Label4.Text.Replace("'", "''") + "'");
                                                                            for (int i = 0; i <= dt3.Rows.Count - 1; i++)
                                                                            {
                                                                                try
                                                                                {
                                                                                    if (Convert.ToDecimal(dt3.Rows[i]["Balance"].ToString().Trim()) > 0 && txt3.ToolTip.Trim() == "Yes")
                                                                                    {
                                                                                        carry[j] += Convert.ToDecimal(dt3.Rows[i]["Balance"].ToString().Trim());
                                                                                    }
                                                                                }
                                                                                catch (Exception ex)
                                                                                {
                                                                                }
                                                                            }
                                                                        }
                                                                        TelreVo.BusinessObject.Update_MstLeaveOpening(Convert.ToInt32(Label4.ToolTip.ToString()), Convert.ToInt32(txtyear.Text), Convert.ToDecimal(txt3.Text), Label4.Text);
                                                                        AddCarriedBalance(dt, carry, Convert.ToInt32(Label4.ToolTip.ToString()));
                                                                    }
                                                                    {
                                                                        {
                                                                            {
                                                                                {
                                                                                    {
                                                                                        // Same steps for the fourth slot, with Label5 and
                                                                                        // txt4.
                                                                                        if (txt4.Visible == true)
                                                                                        {
                                                                                            System.Data.DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select * from Temp_EmpId ");
                                                                                            decimal[] carry = new decimal[dt.Rows.Count];
                                                                                            for (int j = 0; j <= dt.Rows.Count - 1; j++)
                                                                                            {
                                                                                                int y1 = Convert.ToInt32(txtyear.Text) - 1;
                                                                                                System.Data.DataTable dt4 = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select m.Opening,(select isnull(sum(LeaveAmount),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=" + dt.Rows[j]["Empid"].ToString() + " and year(DateOffice)=" + y1 + ") as Consume,m.Opening-(select isnull(sum(LeaveValue),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=" + dt.Rows[j]["Empid"].ToString() + " and year(DateOffice)=" + y1 + ") as Balance, m.LTypeCode as Leave from  Mst_LeaveOpening m  where Empid=" + dt.Rows[j]["Empid"].ToString() + " and YearNo=" + y1 + "  and m.LtypeCode='" + Label5.Text.Replace("'", "''") + "'");
                                                                                                for (int i = 0; i <= dt4.Rows.Count - 1; i++)
                                                                                                {
                                                                                                    try
                                                                                                    {
                                                                                                        if (Convert.ToDecimal(dt4.Rows[i]["Balance"].ToString().Trim()) > 0 && txt4.ToolTip.Trim() == "Yes")
                                                                                                        {
                                                                                                            carry[j] += Convert.ToDecimal(dt4.Rows[i]["Balance"].ToString().Trim());
                                                                                                        }
                                                                                                    }
                                                                                                    catch (Exception ex)
                                                                                                    {
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                            TelreVo.BusinessObject.Update_MstLeaveOpening(Convert.ToInt32(Label5.ToolTip.ToString()), Convert.ToInt32(txtyear.Text), Convert.ToDecimal(txt4.Text), Label5.Text);
                                                                                            AddCarriedBalance(dt, carry, Convert.ToInt32(Label5.ToolTip.ToString()));
                                                                                        }
                                                                                        {
                                                                                            {
                                                                                                {
                                                                                                    {
                                                                                                        {
                                                                                                            // Same steps for the fifth slot, with Label6 and
                                                                                                            // txt5.
                                                                                                            if (txt5.Visible == true)
                                                                                                            {
                                                                                                                System.Data.DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select * from Temp_EmpId ");
                                                                                                                decimal[] carry = new decimal[dt.Rows.Count];
                                                                                                                for (int j = 0; j <= dt.Rows.Count - 1; j++)
                                                                                                                {
                                                                                                                    int y1 = Convert.ToInt32(txtyear.Text) - 1;
                                                                                                                    System.Data.DataTable dt5 = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select m.Opening,(select isnull(sum(LeaveAmount),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=" + dt.Rows[j]["Empid"].ToString() + " and year(DateOffice)=" + y1 + ") as Consume,m.Opening-(select isnull(sum(LeaveValue),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=" + dt.Rows[j]["Empid"].ToString() + " and year(DateOffice)=" + y1 + ") as Balance, m.LTypeCode as Leave from  Mst_LeaveOpening m  where Empid=" + dt.Rows[j]["Empid"].ToString() + " and YearNo=" + y1 + "  and m.LtypeCode='" + Label6.Text.Replace("'", "''") + "'");
                                                                                                                    for (int i = 0; i <= dt5.Rows.Count - 1; i++)
                                                                                                                    {
                                                                                                                        try
                                                                                                                        {
                                                                                                                            if (Convert.ToDecimal(dt5.Rows[i]["Balance"].ToString().Trim()) > 0 && txt5.ToolTip.Trim() == "Yes")
                                                                                                                            {
                                                                                                                                carry[j] += Convert.ToDecimal(dt5.Rows[i]["Balance"].ToString().Trim());
                                                                                                                            }
                                                                                                                        }
                                                                                                                        catch (Exception ex)
                                                                                                                        {
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                                TelreVo.BusinessObject.Update_MstLeaveOpening(Convert.ToInt32(Label6.ToolTip.ToString()), Convert.ToInt32(txtyear.Text), Convert.ToDecimal(txt5.Text), Label6.Text);
                                                                                                                AddCarriedBalance(dt, carry, Convert.ToInt32(Label6.ToolTip.ToString()));
                                                                                                            }
                                                                                                            {
                                                                                                                {
                                                                                                                    {
                                                                                                                        {
                                                                                                                            {
                                                                                                                                // Same steps for the sixth slot, with Label8 and
                                                                                                                                // txt6.
                                                                                                                                if (txt6.Visible == true)
                                                                                                                                {
                                                                                                                                    System.Data.DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select * from Temp_EmpId ");
                                                                                                                                    decimal[] carry = new decimal[dt.Rows.Count];
                                                                                                                                    for (int j = 0; j <= dt.Rows.Count - 1; j++)
                                                                                                                                    {
                                                                                                                                        int y1 = Convert.ToInt32(txtyear.Text) - 1;
                                                                                                                                        System.Data.DataTable dt6 = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select m.Opening,(select isnull(sum(LeaveAmount),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=" + dt.Rows[j]["Empid"].ToString() + " and year(DateOffice)=" + y1 + ") as Consume,m.Opening-(select isnull(sum(LeaveValue),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=" + dt.Rows[j]["Empid"].ToString() + " and year(DateOffice)=" + y1 + ") as Balance, m.LTypeCode as Leave from  Mst_LeaveOpening m  where Empid=" + dt.Rows[j]["Empid"].ToString() + " and YearNo=" + y1 + "  and m.LtypeCode='" + Label8.Text.Replace("'", "''") + "'");
                                                                                                                                        for (int i = 0; i <= dt6.Rows.Count - 1; i++)
                                                                                                                                        {
                                                                                                                                            try
                                                                                                                                            {
                                                                                                                                                if (Convert.ToDecimal(dt6.Rows[i]["Balance"].ToString().Trim()) > 0 && txt6.ToolTip.Trim() == "Yes")
                                                                                                                                                {
                                                                                                                                                    carry[j] += Convert.ToDecimal(dt6.Rows[i]["Balance"].ToString().Trim());
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                            catch (Exception ex)
                                                                                                                                            {
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                    TelreVo.BusinessObject.Update_MstLeaveOpening(Convert.ToInt32(Label8.ToolTip.ToString()), Convert.ToInt32(txtyear.Text), Convert.ToDecimal(txt6.Text), Label8.Text);
                                                                                                                                    AddCarriedBalance(dt, carry, Convert.ToInt32(Label8.ToolTip.ToString()));
                                                                                                                                }
                                                                                                                                // Reached after all six slots, whether or not any of
                                                                                                                                // them was visible.
                                                                                                                                Response.Redirect("Welcome.aspx");
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Leaves the page without saving anything.
    /// </summary>
    protected void cmdcancel_Click(object sender, EventArgs e) // For Cancel
    {
        Response.Redirect("Welcome.aspx");
    }
    /// <summary>
    /// Does nothing. The postback it triggers skips Page_Load's setup because of the IsPostBack
    /// check.
    /// </summary>
    protected void txt2_TextChanged(object sender, EventArgs e)
    {

    }
    protected void txt3_TextChanged(object sender, EventArgs e)
    {

    }
    protected void chkcompanylist_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Calls fillemployee, then rebuilds qry3 and runs a second employee query whose result
    /// replaces fillemployee's binding if it succeeds.
    /// </summary>
    protected void chkdepartmentlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployee();
        if (optfewDesignation.Checked == true)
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
            qry3 = qry3 + ')';
        }
        else
        {
            qry3 = "";
        }
        qry4 = "";
        // qry1 and qry2 still hold what fillemployee built, " And companyid in(...)" and "and
        // BranchID in(...)". Neither is ever empty, so qry4 stays empty and qry1 is what follows
        // "where". If this query fails, the empty catch keeps the list that fillemployee bound.
        if (qry1.Length == 0 && qry2.Length == 0 && qry3.Length == 0)
        {
            qry4 = "empid=empid ";
        }
        {
            try
            {
                string query = "Select empid,empname   from dbo.Mst_Employee where " + qry1 + qry2 + qry3 + qry4;
                System.Data.DataTable dt1 = TelreVo.BusinessObject.Select_GetQuery(query);
                chkemployeelist.DataSource = dt1;
                chkemployeelist.DataTextField = dt1.Columns[1].ToString();
                chkemployeelist.DataValueField = dt1.Columns[0].ToString();
                chkemployeelist.DataBind();
            }
            catch (Exception ex)
            {
            }
        }
    }
    protected void chkemployeelist_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void Alldept_CheckedChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Refills the employee list when the all-employees option changes.
    /// </summary>
    protected void optAllemployee_CheckedChanged(object sender, EventArgs e)
    {
        fillemployee();
    }
    /// <summary>
    /// Enables the employee list under the few-employees option and disables it under the
    /// all-employees option. With neither checked, its state is left as it is.
    /// </summary>
    protected void optfewdept_CheckedChanged(object sender, EventArgs e)
    {
        if (optFewEmployee.Checked == true)
        {
            chkemployeelist.Enabled = true;
        }
        if (optAllemployee.Checked == true)
        {
            chkemployeelist.Enabled = false;
        }
    }
    protected void Chkshiftlist_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// A designation change refills employees through fillemployeeDesig, the only path here that
    /// applies the designation filter.
    /// </summary>
    protected void ChkDesignationList_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployeeDesig();
    }
    /// <summary>
    /// Adds to each employee's opening of the year his own carried-forward balance: carry[j] goes to
    /// the employee of row j of Temp_EmpId.
    /// </summary>
    private void AddCarriedBalance(System.Data.DataTable dt, decimal[] carry, int leaveTypeId)
    {
        // Runs one parameterised UPDATE per Temp_EmpId row, adding carry[j] to Opening for that
        // employee, this leave type and the year in txtyear. A zero carry leaves Opening
        // unchanged, and a row with no matching opening record changes nothing. carry must have at
        // least as many entries as dt has rows.
        for (int j = 0; j <= dt.Rows.Count - 1; j++)
        {
            Database.ExecuteTextDataTable(Session["con"].ToString(), "Update Mst_LeaveOpening Set Opening=Opening+@Carry Where Empid=@Empid and LeaveTypeId=@LeaveTypeId and YearNo=@YearNo", new System.Data.SqlClient.SqlParameter("@Carry", carry[j]), new System.Data.SqlClient.SqlParameter("@Empid", dt.Rows[j]["Empid"]), new System.Data.SqlClient.SqlParameter("@LeaveTypeId", leaveTypeId), new System.Data.SqlClient.SqlParameter("@YearNo", Convert.ToInt32(txtyear.Text)));
        }
    }
    /// <summary>
    /// When checked, rebinds the branch list with every permitted branch, ordered by CompanyID;
    /// unchecking does nothing. Columns 0 and 1 of Mst_Branch become the value and the text.
    /// </summary>
    protected void SelectAllCommany_CheckedChanged(object sender, EventArgs e)
    {
        if (SelectAllCommany.Checked == true)
        {
            // Convert.ToString turns a missing Branch_per into an empty string, which is what
            // SplitString then receives.
            System.Data.DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select * from Mst_Branch where BranchId in(select Item from dbo.SplitString(@per, ',')) order by CompanyID", new System.Data.SqlClient.SqlParameter("@per", Convert.ToString(Session["Branch_per"])));
            Chkshiftlist.DataSource = dt;
            Chkshiftlist.DataTextField = dt.Columns[1].ToString();
            Chkshiftlist.DataValueField = dt.Columns[0].ToString();
            Chkshiftlist.DataBind();
        }
    }
    /// <summary>
    /// Refreshes departments first and then employees, so fillemployee builds its department filter
    /// from the refreshed department list.
    /// </summary>
    protected void Allshift_CheckedChanged(object sender, EventArgs e)
    {
        Filldepartment();
        fillemployee();
    }
    protected void AllDesignation_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Switching to few-employees enables the list and clears every tick, so the selection starts
    /// empty. Switching away does nothing here.
    /// </summary>
    protected void optFewEmployee_CheckedChanged(object sender, EventArgs e)
    {
        if (optFewEmployee.Checked == true)
        {
            chkemployeelist.Enabled = true;
            {
                // Only the selection is cleared; the items stay as they were last bound.
                foreach (ListItem item in chkemployeelist.Items)//listboxes
                {
                    item.Selected = false;
                }
            }
        }
    }
}
