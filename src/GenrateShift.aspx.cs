/*
 * Builds a page where the user picks companies, branches, departments, designations and employees
 * from cascading checkbox lists, then picks a month. For that month the page either regenerates
 * each chosen employee's duty register or recalculates their attendance. Page_Load fills every
 * list from the company and branch IDs allowed in the session. The selection handlers call
 * fillBranch, Filldepartment, fillemployee or fillemployeeDesig, which rebuild SQL IN(...)
 * fragments in the shared qry1 to qry4 fields and rebind the dependent lists. cmdsave_Click and
 * btnprocessdate_Click read the month from TxtfromDate as MM/yyyy, pass a pipe-joined employee ID
 * string to BusinessObject.InsertEmpId, then loop over the employees found in dbo.Temp_empid.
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
using System.Web.UI.WebControls;
using System.Xml;
using System.IO;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Net.Mail;
using TelreVo;
using DoNetTool.Common;

public partial class GenrateShift : System.Web.UI.Page
{   
    #region Variable
    public TimeSpan totaltime;
    public TimeSpan totaltime1;
    /// <summary>
    /// qry1 to qry4 hold SQL fragments such as "and deptid in(3,8)" that the fill methods build and
    /// splice into queries. A new page instance serves each request, so these fields carry nothing
    /// between postbacks, and each method resets them before building.
    /// </summary>
    public string qry1;
    public string qry2;
    public string qry3;
    public string qry4 = "";
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        // Marks the response as not cacheable, so the browser requests the page again on each
        // visit instead of showing a stored copy.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
         
           
        Title = "Transaction->Genrate Shift";


        // The lists are built and the rights are checked only on the first request; on postbacks
        // only the event handlers rebind lists.
        if (!IsPostBack)
        {
                        // A menutype of "H" gives the outer container the full-width class; any
                        // other value gives the fixed-width one.
                        if (Database.menutype == "H")
            {
                genrateshift.Attributes.Add("class", "container-fluid");
            }
            else
            {
                genrateshift.Attributes.Add("class", "container");
            }

                    //Change Label According to Language
                    if (Session["language"] != null)
                    {
                        string language;
                        // The trimmed session language picks the label file, so a value of
                        // "English" reads App_Data/English.xml.
                        language = Session["language"].ToString().Trim();

                        // The XML is expected to hold a GenrateShift element whose first row has
                        // one column for each label and button set below; a missing column makes
                        // the indexer throw.
                        XmlTextReader mySourceFile = new XmlTextReader(Server.MapPath("~/App_Data/" + language + ".xml"));
                        DataSet themeSet = new DataSet();
                        themeSet.ReadXml(mySourceFile);

                        // The reader can be closed here because ReadXml has already loaded the
                        // data into the DataSet.
                        mySourceFile.Close();

                        // A file that yields no tables leaves the texts set in the markup.
                        if (themeSet.Tables.Count != 0)
                        {

                            lblGenerateShift.Text = themeSet.Tables["GenrateShift"].Rows[0]["lblGenerateShift"].ToString();
                            lblSelectionBy.Text = themeSet.Tables["GenrateShift"].Rows[0]["lblSelectionBy"].ToString();
                        
                            lblcompanySelectAllDeSelectAll.Text = themeSet.Tables["GenrateShift"].Rows[0]["lblcompanySelectAllDeSelectAll"].ToString();
                            lblbranchSelectAllDeSelectAll.Text = themeSet.Tables["GenrateShift"].Rows[0]["lblbranchSelectAllDeSelectAll"].ToString();
                            lbldeptSelectAllDeSelectAll.Text = themeSet.Tables["GenrateShift"].Rows[0]["lbldeptSelectAllDeSelectAll"].ToString();
                            lblDesignationSelectAllDeSelectAll.Text = themeSet.Tables["GenrateShift"].Rows[0]["lblDesignationSelectAllDeSelectAll"].ToString();
                            lblemployeeSelectAllDeSelectAll.Text = themeSet.Tables["GenrateShift"].Rows[0]["lblemployeeSelectAllDeSelectAll"].ToString();
                            lblAllCompany.Text = themeSet.Tables["GenrateShift"].Rows[0]["lblAllCompany"].ToString();
                            lblFewCompany.Text = themeSet.Tables["GenrateShift"].Rows[0]["lblFewCompany"].ToString();
                            lblAllBranch.Text = themeSet.Tables["GenrateShift"].Rows[0]["lblAllBranch"].ToString();
                            lblFewBranch.Text = themeSet.Tables["GenrateShift"].Rows[0]["lblFewBranch"].ToString();
                            lblAllDepartment.Text = themeSet.Tables["GenrateShift"].Rows[0]["lblAllDepartment"].ToString();
                            lblFewDepartment.Text = themeSet.Tables["GenrateShift"].Rows[0]["lblFewDepartment"].ToString();
                            lblAllDesignation.Text = themeSet.Tables["GenrateShift"].Rows[0]["lblAllDesignation"].ToString();
                            lblFewDesignation.Text = themeSet.Tables["GenrateShift"].Rows[0]["lblFewDesignation"].ToString();
                            lblAllemployee.Text = themeSet.Tables["GenrateShift"].Rows[0]["lblAllemployee"].ToString();
                            lblFewEmployee.Text = themeSet.Tables["GenrateShift"].Rows[0]["lblFewEmployee"].ToString();

                            lblSelectReport.Text = themeSet.Tables["GenrateShift"].Rows[0]["lblSelectReport"].ToString();
                            Label1.Text = themeSet.Tables["GenrateShift"].Rows[0]["Label1"].ToString();
                            lblWithProcessData.Text = themeSet.Tables["GenrateShift"].Rows[0]["lblWithProcessData"].ToString();


                            //Button
                            Button1.Text = themeSet.Tables["GenrateShift"].Rows[0]["cmdhome"].ToString();
                            btnClose.Text = themeSet.Tables["GenrateShift"].Rows[0]["cmdclose"].ToString();
                            cmdsave.Text = themeSet.Tables["GenrateShift"].Rows[0]["cmdsave"].ToString();
                            btnprocessdate.Text = themeSet.Tables["GenrateShift"].Rows[0]["cmdprocessdate"].ToString();
                        }
                    }
                //Show Hide Controls for Persian or not
                if (Session["language"] == "Persian")
                {
                  
                    TxtfromDate.Visible =false;
                    Panel6.Visible = true;
                   
                }

                

            // Both running totals start at zero for the first request.
            totaltime = TimeSpan.Parse("00:00:00");
            totaltime1 = TimeSpan.Parse("00:00:00");

           Aspose.Excel.License license = new Aspose.Excel.License();
                license.SetLicense((Stream)null);
              
                // Without a uid in the session, the user is sent to Default.aspx before any query
                // runs, and the return stops the rest of Page_Load.
                if (Session["uid"] == null)
                {
                    Response.Redirect("Default.aspx");
                    return;
                }
                // CheckRights redirects to welcome.aspx unless the user's permission list contains
                // 31.
                CheckRights();
            string qry;
            
             // Company_per is a comma-separated list of company IDs spliced into IN(...). When it
             // is empty, the list is not bound and chkcompanylist stays empty.
             if (Session["Company_per"].ToString().Length > 0)
            {
                qry = Session["Company_per"].ToString();
                DataTable dtbl = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct CompanyId,Companyname from dbo.Mst_Company where   CompanyId in(" + qry + ")  order By CompanyId ");
                chkcompanylist.DataSource = dtbl;
                // Column 0 (CompanyId) becomes each item's value and column 1 its text. The later
                // IN(...) fragments are built from these values.
                chkcompanylist.DataTextField = dtbl.Columns[1].ToString();
                chkcompanylist.DataValueField = dtbl.Columns[0].ToString();
                chkcompanylist.DataBind();
            }
            // Filling Branchlist
            string brid = "";
            // A missing or empty Branch_per falls back to "0", giving "BranchId in(0)". The query
            // stays well formed and lists only a branch whose ID is 0, if one exists.
            if (Session["Branch_per"] != null)
            {
                brid = Session["Branch_per"].ToString();
                if (brid.Length == 0)
                {
                    brid = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
                brid = "0";
            }

            // Chkshiftlist holds branches: each item's value is a BranchId and its text is
            // Branch_name.
            string Branchstring = "Select  BranchId,Branch_name from   dbo.Mst_Branch where BranchId in(" + brid + ") Order By  Branch_Name ";
            DataTable dbl = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), Branchstring);
            Chkshiftlist.DataSource = dbl;
            Chkshiftlist.DataTextField = dbl.Columns[1].ToString();
            Chkshiftlist.DataValueField = dbl.Columns[0].ToString();
            Chkshiftlist.DataBind();

            //fill Department 
            DataTable dbdepartment = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_Department  where Deptid in(Select Distinct DeptID  from dbo.mst_employee Where  BranchId in(" + brid + ")) order by Dept_Name");
            // Only departments that have at least one employee in a permitted branch are listed.
            chkdepartmentlist.DataSource = dbdepartment;
            chkdepartmentlist.DataTextField = dbdepartment.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dbdepartment.Columns[0].ToString();
            chkdepartmentlist.DataBind();


            //fill designation
            DataTable dbldesig = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_designation  order by Desig_name");
            // Designations are not filtered by branch or company; every row of mst_designation is
            // listed.
            ChkDesignationList.DataSource = dbldesig;
            ChkDesignationList.DataTextField = dbldesig.Columns[1].ToString();
            ChkDesignationList.DataValueField = dbldesig.Columns[0].ToString();
            ChkDesignationList.DataBind();

            qry1 = "";
            qry2 = "";
            qry3 = "";

     

            //fill Employee
            if (optFewEmployee.Checked == true)
            {
                // The employee list can be clicked only in few-employees mode; in all-employees
                // mode the save handlers use every item in the list.
                chkemployeelist.Enabled = true;
            }

            if (optAllemployee.Checked == true)
            {
                chkemployeelist.Enabled = false;
            }



            // Each block below follows the same pattern. It starts with "col in(", appends every
            // selected value followed by a comma, then drops the last comma, or appends NULL if
            // nothing was added, and closes the bracket. With companies 4 and 7 selected, qry1
            // becomes "companyid in(4,7)". With none selected it becomes "companyid in(NULL)",
            // which no row satisfies.
            if (FewCompany.Checked == true)
            {
                qry1 = "companyid in(";
                foreach (ListItem li in chkcompanylist.Items)
                {
                    if (li.Selected == true)
                    {
                        qry1 = qry1 + li.Value + ",";
                    }
                }
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ")";
            }
            else
            {
                qry1 = "";
            }
            
           

          
            // The branch filter applies only when Allshift1 is checked, and the department filter
            // only when optfewDesignation is checked; otherwise the fragment stays empty and does
            // not narrow the query.
            if (Allshift1.Checked == true)
            {
                qry2 = "and BranchID in(";
                foreach (ListItem li in Chkshiftlist.Items)
                {
                    if (li.Selected == true)
                    {
                        qry2 = qry2 + li.Value + ",";
                    }
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ")";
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
                qry3 = qry3 + ")";
            }
            else
            {
                qry3 = "";
            }
            qry4 = "";

            // The employee query puts "and " before the fragments. When all three are empty, qry4
            // supplies the always-true "empid=empid" to complete the condition.
            if (qry1.Length == 0 && qry2.Length == 0 && qry3.Length == 0)
            {
                qry4 = "empid=empid ";
            }
 
            // Any error while loading employees is swallowed, and chkemployeelist is left unbound.
            try
            {
                #region MyRegion
                // Reads the branch permissions again under the same default rules as above.
                if (Session["Branch_per"] != null)
                {
                    brid = Session["Branch_per"].ToString();
                    if (brid.Length == 0)
                    {
                        brid = "0";
                    }
                }
                else
                {
                    Session["Branch_per"] = "0";
                }

                // Lists active employees in permitted branches whose ReginDate is shorter than one
                // character. Each item's text is the lower-cased name followed by the code in
                // brackets, so NAME with code E102 shows as "name(E102)".
                string st = "Select empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<1 and branchid in(" + brid + ") and " + qry1 + qry2 + qry3 + qry4 + " Order By Empname";
                DataTable dblTagEmployee = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), st);
                chkemployeelist.DataSource = dblTagEmployee;
                chkemployeelist.DataTextField = dblTagEmployee.Columns[1].ToString();
                chkemployeelist.DataValueField = dblTagEmployee.Columns[0].ToString();
                chkemployeelist.DataBind();
                #endregion


            }
            catch (Exception ex)
            {

            }
        }
    }
    /// <summary>
    /// For each select-all option that is checked, marks every item of the matching list as
    /// selected; an unchecked option leaves its list as it is. The pairs are SelectAllCommany with
    /// companies, Allshift with branches, AllDesignation with departments, RadioButton1 with
    /// designations, and optAllemployee with employees.
    /// </summary>
    private void checkall()
    {
        if (SelectAllCommany.Checked == true)
        {
            foreach (ListItem li in chkcompanylist.Items)
            {
                li.Selected = true;
            }
        }

       

        if (Allshift.Checked == true)
        {
            foreach (ListItem li in Chkshiftlist.Items)
            {
                li.Selected = true;
            }
        }

        if (AllDesignation.Checked == true)
        {
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                li.Selected = true;
            }
        }
        if (RadioButton1.Checked == true)
        {
            foreach (ListItem li in ChkDesignationList.Items)
            {
                li.Selected = true;
            }
        }
       
        if (optAllemployee.Checked == true)
        {
            foreach (ListItem li in chkemployeelist.Items)
            {
                li.Selected = true;
            }
        }
    }
   
   
    #region Method
    /// <summary>
    /// Reads the comma-separated "per" column of Mst_user for the session user ID, or uses a fixed
    /// list when uid is "emp", and looks for the value 31. Any exception, such as a missing user
    /// row or a token that is not a number, counts as no rights. Without rights the user is
    /// redirected to welcome.aspx.
    /// </summary>
    private void CheckRights()
    {
        //Check Authorised user or not
        DataTable dtb;
        string permission="";
        bool rig = false;

      
            try
            {
                if (Session["uid"].ToString() != "emp")
                {
                    // The first row returned is taken as the user's record.
                    dtb = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
                    permission = dtb.Rows[0]["per"].ToString();
                }
                else
                {
                    permission = "21,42,43,52,27";
                
                }


                // Characters collect in temp1 until a comma is reached. The number is then
                // compared with tmppageid and temp1 is cleared, so a number is compared only when
                // a comma follows it. For "12,31," rig becomes true at the second comma. Two
                // commas in a row make Convert.ToInt32 receive an empty string, which throws and
                // ends in the catch.
                string temp1 = "";
                int tmppageid = 31;
                foreach (var ch in permission)
                {
                    if (ch.ToString() == ",")
                    {
                        if (tmppageid == Convert.ToInt32(temp1))
                        {
                            rig = true;
                        }
                        temp1 = "";
                    }
                    else
                    {
                        // Trim turns a space into an empty string, so "12, 31," still yields 31.
                        temp1 += ch.ToString().Trim();
                    }

                }
            }
            catch(Exception exx)
            {
                rig = false;
            } 

            if (rig == false)
            {
                Response.Redirect("welcome.aspx");
            }
          
        

        
    }
    /// <summary>
    /// With FewCompany checked, rebinds Chkshiftlist with the branches of the selected companies;
    /// no selection gives CompanyID in(NULL) and an empty list. With FewCompany unchecked, the
    /// branches are left alone and chkdepartmentlist is rebound with the full list from
    /// BusinessObject.SelectMst_DepartmentList.
    /// </summary>
    private void fillBranch()
    {
        if (FewCompany.Checked == true)
        {
            qry1 = "CompanyID in(";
            foreach (ListItem li in chkcompanylist.Items)
            {
                if (li.Selected == true)
                {
                    qry1 = qry1 + li.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";

            try
            {
                // The query selects every column, so the binding below takes the first column of
                // Mst_Branch as the value and the second as the text.
                DataTable dbl = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch Where  (" + qry1 + ") Order by  Branch_Name");
                Chkshiftlist.DataSource = dbl;
                Chkshiftlist.DataTextField = dbl.Columns[1].ToString();
                Chkshiftlist.DataValueField = dbl.Columns[0].ToString();
                Chkshiftlist.DataBind();
            }
            catch (Exception ex)
            {
            }
        }
        else
        {
            DataTable dbl = BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = dbl;
            chkdepartmentlist.DataTextField = dbl.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dbl.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }
    }
    /// <summary>
    /// Refreshes the employee list when departments or designations change. It filters the same way
    /// as fillemployee and adds a designation filter in qry4. Every fragment starts with "and".
    /// When a few-option is off, the fragment lists every item of its list instead of being empty.
    /// So a list with no items on the page still yields IN(NULL) and no employees.
    /// </summary>
    private void fillemployeeDesig()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";
        qry4 = "";

       
        if (FewCompany.Checked == true)
        {
            qry1 = " And companyid in(";
            foreach (ListItem li in chkcompanylist.Items)
            {
                if (li.Selected == true)
                {
                    qry1 = qry1 + li.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ")";
            
        }
        else
        {
            // When FewCompany is off, every company in the list is included whether it is selected
            // or not; items 1, 2 and 3 give " And companyid in(1,2,3)".
            qry1 = " And companyid in(";
            foreach (ListItem li in chkcompanylist.Items)
            {
                qry1 = qry1 + li.Value + ",";
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ")";
        }

       

        if (Allshift1.Checked == true)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {
                if (li.Selected == true)
                {
                    qry2 = qry2 + li.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }
        else
        {
            // When Allshift1 is off, every branch item is included; only a checked Allshift1
            // limits the filter to the selected branches.
            qry2 = "and BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {

                    qry2 = qry2 + li.Value + ",";
        
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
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
            qry3 = qry3 + ")";
        }
        else
        {
            qry3 = "and deptid in(";
            foreach (ListItem li in chkdepartmentlist.Items)
            {               
                    qry3 = qry3 + li.Value + ",";
                
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        }

         
        // optFewEmployee0 decides whether the designation filter uses only the selected
        // designations or all of them.
        if (optFewEmployee0.Checked == true)
        {
            qry4 = "and DesigID in(";
            foreach (ListItem li in ChkDesignationList.Items)
            {
                if (li.Selected == true)
                {
                    qry4 = qry4 + li.Value + ",";
                }
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ")";
        }
        else
        {
            qry4 = "and DesigID in(";
            foreach (ListItem li in ChkDesignationList.Items)
            {
                qry4 = qry4 + li.Value + ",";
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ")";
        }

        

      

        try
        {
            #region MyRegion
            // When Branch_per is missing, brid stays empty and only the session value is set to
            // "0", so this call passes an empty @per.
            string brid = "";
            if (Session["Branch_per"] != null)
            {
                brid = Session["Branch_per"].ToString();
                if (brid.Length == 0)
                {
                    brid = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
            }

            // The permitted branches travel as the @per parameter into dbo.SplitString rather than
            // being spliced into the text. The fragments then follow in order, each starting with
            // "and". Unlike Page_Load, this query accepts ReginDate values shorter than eight
            // characters.
            string st = "Select Distinct empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname";

            DataTable dblTagEmployee = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), st, new SqlParameter("@per", brid));
            // An empty result clears the list explicitly, so employees from the previous selection
            // do not stay visible.
            if (dblTagEmployee.Rows.Count > 0)
            {
                chkemployeelist.DataSource = dblTagEmployee;
                chkemployeelist.DataTextField = dblTagEmployee.Columns[1].ToString();
                chkemployeelist.DataValueField = dblTagEmployee.Columns[0].ToString();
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
    /// <summary>
    /// Rebuilds qry1 to qry3 as fillemployeeDesig does, without a designation filter, and rebinds
    /// chkemployeelist. The list handlers call it, and so do both action buttons in all-employees
    /// mode, so the employee set is read again from the current selections.
    /// </summary>
    private void fillemployee()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";

        if (FewCompany.Checked == true)
        {
            qry1 = "And companyid in(";
            foreach (ListItem li in chkcompanylist.Items)
            {
                if (li.Selected == true)
                {
                    qry1 = qry1 + li.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ")";
            
        }
        else
        {
            qry1 = "And companyid in(";
            foreach (ListItem li in chkcompanylist.Items)
            {
                qry1 = qry1 + li.Value + ",";
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
            
        }

        //Shift
        if (Allshift1.Checked == true)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {
                if (li.Selected == true)
                {
                    qry2 = qry2 + li.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {

                    qry2 = qry2 + li.Value + ",";
      
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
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
            qry3 = qry3 + ")";
        }
        else
        {
            qry3 = "and deptid in(";
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                
                    qry3 = qry3 + li.Value + ",";
                
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        }
        // qry4 is cleared so it adds nothing to the query below.
        qry4 = "";

      



        try
        {
            #region MyRegion
            string brid = "";
            if (Session["Branch_per"] != null)
            {
                brid = Session["Branch_per"].ToString();
                if (brid.Length == 0)
                {
                    brid = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
            }
            // Same query as in fillemployeeDesig: active employees in the @per branches, narrowed
            // by the company, branch and department fragments.
            string st = "Select Distinct empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname";
            DataTable dblTagEmployee = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), st, new SqlParameter("@per", brid));

            if (dblTagEmployee.Rows.Count > 0)
            {
                chkemployeelist.DataSource = dblTagEmployee;
                chkemployeelist.DataTextField = dblTagEmployee.Columns[1].ToString();
                chkemployeelist.DataValueField = dblTagEmployee.Columns[0].ToString();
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

    /// <summary>
    /// Rebinds chkdepartmentlist. With Allshift1 checked it lists departments that have employees
    /// in the selected branches; otherwise it lists every department from
    /// BusinessObject.SelectMst_DepartmentList.
    /// </summary>
    private void Filldepartment()
    {
        string brid = "";
        if (Allshift1.Checked == true)
        {
            qry1 = "BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {
                if (li.Selected == true)
                {
                    brid = brid + li.Value + ",";
                }
            }
            // Any selection makes brid at least two characters long, for example "5,". The last
            // comma is replaced by ")", giving "5,6)". That bracket closes the inner IN, and the
            // query below adds the one for the outer IN. With no selection brid becomes "NULL)"
            // and no departments are listed.
            if (brid.Length > 1)
            {
                brid = brid.Remove(brid.Length - 1);
                brid = brid + ")";
            }
            else
            {
                brid = "NULL)";
            }

            try
            {
                // Errors in this query are swallowed, and the department list keeps its previous
                // items.
                DataTable dblBinddepartment = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Department Where DeptId in(Select DeptId  from Mst_Employee  WHere BranchId in (" + brid + ") order by dept_name");
                chkdepartmentlist.DataSource = dblBinddepartment;
                chkdepartmentlist.DataTextField = dblBinddepartment.Columns[1].ToString();
                chkdepartmentlist.DataValueField = dblBinddepartment.Columns[0].ToString();
                chkdepartmentlist.DataBind();
            }
            catch (Exception ex)
            {

            }
        }
        else
        {
            DataTable dblBinddepartment = BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = dblBinddepartment;
            chkdepartmentlist.DataTextField = dblBinddepartment.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dblBinddepartment.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }

    }
    #endregion


    /// <summary>
    /// Enables the employee list for few-employees mode and disables it for all-employees mode,
    /// then reloads the list from the current filters.
    /// </summary>
    protected void optAllemployee_CheckedChanged(object sender, EventArgs e)
    {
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

    protected void btnClose_Click(object sender, EventArgs e)
    {
        // Leaves the page without saving anything.
        Response.Redirect("welcome.aspx");
    }


    
    /// <summary>
    /// Regenerates the duty register for the chosen month. It reads the month, collects the chosen
    /// employees, hands their IDs to BusinessObject.InsertEmpId, then deletes and regenerates each
    /// employee's month in dbo.Temp_empid. The result label reports success, no employees, or
    /// failure.
    /// </summary>
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        try
        {
            qry4 = "";
            // In Persian mode the Gregorian month is derived from TxtfromDate1 before any check
            // runs.
            if (Session["language"] == "Persian")
            {
                //Get English Date
                try
                {
                    // TxtfromDate1 is cut at fixed positions 0-3, 5-6 and 8-9, so "1402/05/10"
                    // yields "1402", "05" and "10". The converted result in MM/dd/yyyy is then
                    // reduced to MM/yyyy from its first two characters and the four from index 6,
                    // so "08/01/2023" becomes "08/2023". A failure leaves TxtfromDate unchanged.
                    TxtfromDate.Text = Database.getEnglishDate(TxtfromDate1.Text.Substring(0, 4), TxtfromDate1.Text.Substring(5, 2), TxtfromDate1.Text.Substring(8, 2), "MM/dd/yyyy");
                    TxtfromDate.Text = TxtfromDate.Text.Substring(0, 2) + "/" + TxtfromDate.Text.Substring(6, 4);
                }
                catch
                {
                }

            }
            // A month shorter than five characters stops the handler with an alert; this is the
            // only check here that returns.
            if (TxtfromDate.Text.Length < 5)
            {
                string message = "<script> alert('Message: Select Month First')</script>";
                Page.RegisterStartupScript("vv", message);
                return;


            }


            // The company and department checks below only register an alert, and processing
            // continues. All alerts use the key "vv"; ASP.NET ignores a later startup script with
            // a key already registered, so only the first message of a request appears. qry1
            // serves only as scratch space here.
            if (FewCompany.Checked == true)
            {
                qry1 = "";
                foreach (ListItem li in chkcompanylist.Items)
                {
                    if (li.Selected == true)
                    {
                        qry1 = qry1 + li.Value + ",";
                    }
                }
                if (qry1.Trim().Equals(""))
                {
                    string message = "<script> alert('Message: Please select company name')</script>";
                    Page.RegisterStartupScript("vv", message);
                }

            }
           

            if (optfewDesignation.Checked == true)
            {
                qry1 = "";
                foreach (ListItem li in chkdepartmentlist.Items)
                {
                    if (li.Selected == true)
                    {
                        qry1 = qry1 + li.Value + ",";
                    }
                }
                if (qry1.Trim().Equals(""))
                {
                    string message = "<script> alert('Message: Please select department name')</script>";
                    Page.RegisterStartupScript("vv", message);
                }

            }

            

            // Selected employee values are joined with a trailing pipe after each one, so
            // employees 12 and 15 give "12|15|".
            if (optFewEmployee.Checked == true)
            {
                qry4 = "";
                foreach (ListItem li in chkemployeelist.Items)
                {

                    if (li.Selected == true)
                    {

                        qry4 = qry4 + li.Value + '|';
                    }
                }
                if (qry4.Trim().Equals(""))
                {
                    string message = "<script> alert('Message: Please select employee name')</script>";
                    Page.RegisterStartupScript("vv", message);
                }

            }
            else
            {
                // In all-employees mode, fillemployee first rebinds the list from the current
                // filters, and then every item is taken whether it is selected or not.
                fillemployee();
                qry4 = "";
                foreach (ListItem li in chkemployeelist.Items)
                {

                    qry4 = qry4 + li.Value + '|';
                }

            }

            // For an employee-type session, the list is replaced by the user's own empid, so only
            // that employee is processed.
            if (Session["utype"].ToString() == "emp")
            {
                qry4 = Session["empid"].ToString() + '|';
                BusinessObject.InsertEmpId(qry4);
            }
            else
            {
                BusinessObject.InsertEmpId(qry4);
            }
            DateTime startdate;
            DateTime enddate;
            int dayofmonth;
            int Month;
            // The employees processed are the ones whose Empid is in dbo.Temp_empid after
            // InsertEmpId has run.
            DataTable dbl = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Empid, CardNo,empcode from  dbo.Mst_EMployee where  Empid in(Select Empid  from  dbo.Temp_empid)");
            if (dbl.Rows.Count > 0)
            {
                for (int i = 0; i <= dbl.Rows.Count - 1; i++)
                {
                    // The month range is derived from MM/yyyy and recomputed on each pass with the
                    // same result. For "02/2024", the start is "02/01/2024", DaysInMonth(2024, 2)
                    // is 29, and the end is "02/29/2024". DateTime.Parse reads these strings with
                    // the current culture.
                    startdate = DateTime.Parse(TxtfromDate.Text.Substring(0, 2) + "/01/" + TxtfromDate.Text.Substring(3, 4));
                    dayofmonth = DateTime.DaysInMonth(int.Parse(TxtfromDate.Text.Substring(3, 4)), int.Parse(TxtfromDate.Text.Substring(0, 2)));
                    enddate = DateTime.Parse(TxtfromDate.Text.Substring(0, 2) + "/" + dayofmonth + "/" + TxtfromDate.Text.Substring(3, 4));
                    Month = int.Parse(TxtfromDate.Text.Substring(0, 2));
                    // That employee's Tran_Attendance rows for the month and year are deleted
                    // before GenerateDutyRegisterforMonth runs for the same range.
                    Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Delete Tran_Attendance Where  year(DateOffice)=" + startdate.Year + "    and Empid=" + int.Parse(dbl.Rows[i]["Empid"].ToString()) + "  and month(DateOffice)=" + Month + " ");
                    AttendanceCalculation.GenerateDutyRegisterforMonth(int.Parse(dbl.Rows[i]["Empid"].ToString()), startdate, enddate, HttpContext.Current.Session["con"].ToString());
                }

                Label3.Text = "Shift Genrate Successfully ";
            }
            else
            {
                Label3.Text = "No  Employee Found ";
            }



        }
        catch (Exception ex)
        {
            Label3.Text = "Shift Genrate Failed ";
        }
    }

    protected void ChkProcess_CheckedChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Selects every company, then reloads Chkshiftlist with all permitted branches ordered by
    /// CompanyID. Unchecking deselects nothing and leaves the branches as they are.
    /// </summary>
    protected void SelectAllCommany_CheckedChanged(object sender, EventArgs e)
    {
        if (SelectAllCommany.Checked == true)
        {
            foreach (ListItem li in chkcompanylist.Items)
            {
                li.Selected = true;
            }
        }

        if (SelectAllCommany.Checked == true)
        {
            // Convert.ToString turns a missing Branch_per into an empty string for @per.
            DataTable dbl = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch where BranchId in(select Item from dbo.SplitString(@per, ',')) order by CompanyID", new SqlParameter("@per", Convert.ToString(Session["Branch_per"])));
            Chkshiftlist.DataSource = dbl;
            Chkshiftlist.DataTextField = dbl.Columns[1].ToString();
            Chkshiftlist.DataValueField = dbl.Columns[0].ToString();
            Chkshiftlist.DataBind();
        }
    }
    /// <summary>
    /// A company change cascades in order: first branches, then departments from the selected
    /// branches, then employees from all the current filters.
    /// </summary>
    protected void chkcompanylist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillBranch();
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// Marks every branch as selected, then refreshes departments and employees from that
    /// selection.
    /// </summary>
    protected void Allshift_CheckedChanged(object sender, EventArgs e)
    {
        if (Allshift.Checked == true)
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
    /// Reloads employees so the branch filter follows the new state of Allshift1.
    /// </summary>
    protected void Allshift1_CheckedChanged(object sender, EventArgs e)
    {
        fillemployee();
    }
    /// <summary>
    /// A branch change refreshes departments first, so the employee query that follows sees the
    /// rebound department list.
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
    /// A department change reloads employees with the designation filter included.
    /// </summary>
    protected void chkdepartmentlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployeeDesig();
    }
    /// <summary>
    /// Marks every designation as selected without reloading employees.
    /// </summary>
    protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
    {
        if (RadioButton1.Checked == true)
        {
            foreach (ListItem li in ChkDesignationList.Items)
            {
                li.Selected = true;
            }
        }
    }
    /// <summary>
    /// A designation change reloads employees through fillemployeeDesig so the designation filter
    /// takes effect.
    /// </summary>
    protected void ChkDesignationList_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployeeDesig();
    }
    /// <summary>
    /// Only enables the employee list; disabling happens in optAllemployee_CheckedChanged.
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
    /// CheckBox1 to CheckBox5 select or deselect every item of the companies, branches,
    /// departments, designations and employees lists respectively. The dependent lists are not
    /// refreshed here.
    /// </summary>
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox1.Checked == true)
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
        if (CheckBox2.Checked == true)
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
        if (CheckBox3.Checked == true)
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
        if (CheckBox4.Checked == true)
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
        if (CheckBox5.Checked == true)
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
    protected void FewCompany_CheckedChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Returns to the welcome page.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("Welcome.aspx");
    }

    /// <summary>
    /// Recalculates attendance for the chosen month. The employees are gathered the same way as in
    /// cmdsave_Click, except that there is no Persian date conversion and no Tran_Attendance rows
    /// are deleted first. CalculateAttendance runs for each employee in dbo.Temp_empid over the
    /// month's first to last day.
    /// </summary>
    protected void btnprocessdate_Click(object sender, EventArgs e)
    {
        try
        {
            qry4 = "";
            if (TxtfromDate.Text.Length < 5)
            {
                string message = "<script> alert('Message: Select Month First')</script>";
                Page.RegisterStartupScript("vv", message);
                return;


            }
            if (FewCompany.Checked == true)
            {
                qry1 = "";
                foreach (ListItem li in chkcompanylist.Items)
                {
                    if (li.Selected == true)
                    {
                        qry1 = qry1 + li.Value + ",";
                    }
                }
                if (qry1.Trim().Equals(""))
                {
                    string message = "<script> alert('Message: Please select company name')</script>";
                    Page.RegisterStartupScript("vv", message);
                }

            }


            if (optfewDesignation.Checked == true)
            {
                qry1 = "";
                foreach (ListItem li in chkdepartmentlist.Items)
                {
                    if (li.Selected == true)
                    {
                        qry1 = qry1 + li.Value + ",";
                    }
                }
                if (qry1.Trim().Equals(""))
                {
                    string message = "<script> alert('Message: Please select department name')</script>";
                    Page.RegisterStartupScript("vv", message);
                }

            }


            if (optFewEmployee.Checked == true)
            {
                qry4 = "";
                foreach (ListItem li in chkemployeelist.Items)
                {

                    if (li.Selected == true)
                    {

                        qry4 = qry4 + li.Value + '|';
                    }
                }
                if (qry4.Trim().Equals(""))
                {
                    string message = "<script> alert('Message: Please select employee name')</script>";
                    Page.RegisterStartupScript("vv", message);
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

            // For an employee-type session, only the user's own empid is processed.
            if (Session["utype"].ToString() == "emp")
            {
                qry4 = Session["empid"].ToString() + '|';
                BusinessObject.InsertEmpId(qry4);
            }
            else
            {
                BusinessObject.InsertEmpId(qry4);
            }
            DateTime startdate;
            DateTime enddate;
            int dayofmonth;
            DataTable dbl = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Empid, CardNo,empcode from  dbo.Mst_EMployee where  Empid in(Select Empid  from  dbo.Temp_empid)");
            if (dbl.Rows.Count > 0)
            {
                for (int i = 0; i <= dbl.Rows.Count - 1; i++)
                {
                    // The range is derived as in cmdsave_Click: "11/2023" gives 11/01/2023 to
                    // 11/30/2023.
                    startdate = DateTime.Parse(TxtfromDate.Text.Substring(0, 2) + "/01/" + TxtfromDate.Text.Substring(3, 4));
                    dayofmonth = DateTime.DaysInMonth(int.Parse(TxtfromDate.Text.Substring(3, 4)), int.Parse(TxtfromDate.Text.Substring(0, 2)));
                    enddate = DateTime.Parse(TxtfromDate.Text.Substring(0, 2) + "/" + dayofmonth + "/" + TxtfromDate.Text.Substring(3, 4));
                    int MM = int.Parse(TxtfromDate.Text.Substring(0, 2));
                    AttendanceCalculation.CalculateAttendance(int.Parse(dbl.Rows[i]["Empid"].ToString()), startdate, enddate, HttpContext.Current.Session["con"].ToString());
                }
                Label3.Text = "Process Data Successfully ";
            }
            else
            {
                Label3.Text = "No  Employee Found ";
            }



        }
        catch (Exception ex)
        {
            Label3.Text = "Process Data Failed ";
        }
    }

    
}
