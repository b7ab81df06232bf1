/*
 * Serves a manual attendance-punch page. The user narrows employees by company, branch, department
 * and designation, enters a punch date with in and out times, and saves; the page then works out
 * attendance for that day and can list or delete raw punches for a date range. On first load
 * Page_Load fills the filter lists from the permissions stored in session. The fill* methods
 * rebuild SQL fragments in qry1–qry4 from the checked items and rebind the next list down. The
 * save and view handlers write the chosen employee ids through BusinessObject.InsertEmpId, and
 * BindData and the insert loop then read that set back from dbo.Temp_empid.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TelreVo;
using System.IO;
using Aspose.Excel;
using System.Xml;
using System.Resources;
using System.Drawing.Design;

public partial class Manual_Punch : System.Web.UI.Page
{
    /// <summary>
    /// Holds the fourth filter fragment while lists are being filled. In the save and view handlers
    /// it instead holds the employee ids joined by "|" (for example "12|15|"), which is what
    /// BusinessObject.InsertEmpId receives.
    /// </summary>
    public string qry4 = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // Turns off caching so the browser never serves this page from its cache after the session
        // ends.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Everything below runs only on the first GET. Postbacks keep their list contents and
        // selections through view state and are changed only by the event handlers.
        if (!IsPostBack)
        {
            // Database.menutype "H" gives the outer element a full-width container class; any
            // other value gives it a fixed-width one.
            if (Database.menutype == "H")
            {
                manualpanch.Attributes.Add("class", "container-fluid");
            }
            else
            {
                manualpanch.Attributes.Add("class", "container");
            }

            // Label texts come from App_Data/<language>.xml. The table "Manual_Punch" in that file
            // must have a first row with one column per key read below, or the indexer throws.
            if (Session["language"] != null)
            {
                string lan = Session["language"].ToString().Trim();
                XmlTextReader xmlreader = new XmlTextReader(Server.MapPath("~/App_Data/" + lan + ".xml"));
                System.Data.DataSet ds = new System.Data.DataSet();
                ds.ReadXml(xmlreader);
                xmlreader.Close();

                if (ds.Tables.Count != 0)
                {
                    lblManualPunch.Text = ds.Tables["Manual_Punch"].Rows[0]["lblManualPunch"].ToString();
                    lblSelectionBy.Text = ds.Tables["Manual_Punch"].Rows[0]["lblSelectionBy"].ToString();
                    lblcompanySelectAllDeSelectAll.Text = ds.Tables["Manual_Punch"].Rows[0]["lblcompanySelectAllDeSelectAll"].ToString();
                    lblbranchSelectAllDeSelectAll.Text = ds.Tables["Manual_Punch"].Rows[0]["lblbranchSelectAllDeSelectAll"].ToString();
                    lbldeptSelectAllDeSelectAll.Text = ds.Tables["Manual_Punch"].Rows[0]["lbldeptSelectAllDeSelectAll"].ToString();
                    lblDesignationSelectAllDeSelectAll.Text = ds.Tables["Manual_Punch"].Rows[0]["lblDesignationSelectAllDeSelectAll"].ToString();
                    lblemployeeSelectAllDeSelectAll.Text = ds.Tables["Manual_Punch"].Rows[0]["lblemployeeSelectAllDeSelectAll"].ToString();
                    lblAllCompany.Text = ds.Tables["Manual_Punch"].Rows[0]["lblAllCompany"].ToString();
                    lblFewCompany.Text = ds.Tables["Manual_Punch"].Rows[0]["lblFewCompany"].ToString();
                    lblAllBranch.Text = ds.Tables["Manual_Punch"].Rows[0]["lblAllBranch"].ToString();
                    lblFewBranch.Text = ds.Tables["Manual_Punch"].Rows[0]["lblFewBranch"].ToString();
                    lblAllDepartment.Text = ds.Tables["Manual_Punch"].Rows[0]["lblAllDepartment"].ToString();
                    lblFewDepartment.Text = ds.Tables["Manual_Punch"].Rows[0]["lblFewDepartment"].ToString();
                    lblAllDesignation.Text = ds.Tables["Manual_Punch"].Rows[0]["lblAllDesignation"].ToString();
                    lblFewDesignation.Text = ds.Tables["Manual_Punch"].Rows[0]["lblFewDesignation"].ToString();
                    lblAllemployee.Text = ds.Tables["Manual_Punch"].Rows[0]["lblAllemployee"].ToString();
                    lblFewEmployee.Text = ds.Tables["Manual_Punch"].Rows[0]["lblFewEmployee"].ToString();
                    // Label6 and Button1 both take their text from the same "cmdview" key.
                    Label4.Text = ds.Tables["Manual_Punch"].Rows[0]["lblfromdate"].ToString();
                    Label5.Text = ds.Tables["Manual_Punch"].Rows[0]["lbltodate"].ToString();
                    Label6.Text = ds.Tables["Manual_Punch"].Rows[0]["cmdview"].ToString();
                    lblManualPunchEntry.Text = ds.Tables["Manual_Punch"].Rows[0]["lblManualPunchEntry"].ToString();
                    lblTimeFormat.Text = ds.Tables["Manual_Punch"].Rows[0]["lblTimeFormat"].ToString();
                    Label1.Text = ds.Tables["Manual_Punch"].Rows[0]["lbldate"].ToString();
                    Label2.Text = ds.Tables["Manual_Punch"].Rows[0]["lblintime"].ToString();
                    lblOutTime.Text = ds.Tables["Manual_Punch"].Rows[0]["lblouttime"].ToString();
                    lblRemark.Text = ds.Tables["Manual_Punch"].Rows[0]["lblremark"].ToString();
                    cmdsave.Text = ds.Tables["Manual_Punch"].Rows[0]["cmdsave"].ToString();
                    Button1.Text = ds.Tables["Manual_Punch"].Rows[0]["cmdview"].ToString();
                    cmdShowReport.Text = ds.Tables["Manual_Punch"].Rows[0]["cmdshowreport"].ToString();
                    btnClose.Text = ds.Tables["Manual_Punch"].Rows[0]["cmdclose"].ToString();
                    ChkManualPunch.Text = ds.Tables["Manual_Punch"].Rows[0]["chkmanualpunch"].ToString();

                }
            }
            // These totals are static, so this reset changes the value seen by every request in
            // the application, not just this user's.
            totaltime = TimeSpan.Parse("00:00:00");
            totaltime1 = TimeSpan.Parse("00:00:00");
            Aspose.Excel.License excelLicense = new License();
            excelLicense.SetLicense((Stream)null);
            // A request without a user id in session is sent to the start page before any database
            // work happens.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            // CheckRights redirects to the welcome page unless the user's permission list holds
            // the entry this page looks for.
            CheckRights();
            try
            {
                // Adds the Remark column used by the insert in cmdsave_Click. When the column
                // already exists SQL Server rejects the statement, and the empty catch discards
                // that error, so this runs harmlessly on every first load.
                Database.ExecuteText(Session["con"].ToString(), "Alter table tran_machinerawpunch  add Remark varchar(100)");
            }
            catch (Exception ex)
            {
            }
            //Fill ComboBox

            #region Retrive All Company from Mst_Company Table

            string strCompanyPer = "";

            // The company list is bound only when Company_per is non-empty. It is a comma list of
            // ids placed straight inside IN(...).
            if (Session["Company_per"].ToString().Length > 0)
            {
                strCompanyPer = Session["Company_per"].ToString();
                DataTable dtCompany = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select Distinct CompanyId,Companyname from dbo.Mst_Company where   CompanyId in(" + strCompanyPer + ")  order By CompanyId ");
                chkcompanylist.DataSource = dtCompany;
                chkcompanylist.DataTextField = dtCompany.Columns[1].ToString();
                chkcompanylist.DataValueField = dtCompany.Columns[0].ToString();
                chkcompanylist.DataBind();

            }
            #endregion


            #region Retrive All Branch from Mst_Branch Table

            string strBranch = "";

            // A missing or empty Branch_per becomes "0", so the IN(...) clauses below always have
            // at least one value.
            if (Session["Branch_per"] != null)
            {
                strBranch = Session["Branch_per"].ToString();

                if (strBranch.Length == 0)
                {
                    strBranch = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
                strBranch = "0";
            }

            string strQryBranch = "Select  BranchId,Branch_name from   dbo.Mst_Branch " +
        "where BranchId in(" + strBranch + ") Order By  Branch_Name ";
            DataTable dtBranch = Database.ExecuteTextDataTable(Session["con"].ToString(), strQryBranch);
            Chkshiftlist.DataSource = dtBranch;
            Chkshiftlist.DataTextField = dtBranch.Columns[1].ToString();
            Chkshiftlist.DataValueField = dtBranch.Columns[0].ToString();
            Chkshiftlist.DataBind();

            #endregion

            #region Retrive All Department from Mst_Department Table

            // Only departments that have at least one employee in a permitted branch are offered.
            string strQryDepartment = "Select Distinct * from dbo.mst_Department  where Deptid in(Select Distinct DeptID  from dbo.mst_employee Where  "
              + "BranchId in(" + strBranch + ")) order by Dept_Name";
            DataTable dtDepartment = Database.ExecuteTextDataTable(Session["con"].ToString(), strQryDepartment);
            chkdepartmentlist.DataSource = dtDepartment;
            chkdepartmentlist.DataTextField = dtDepartment.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dtDepartment.Columns[0].ToString();
            chkdepartmentlist.DataBind();
            #endregion


            #region Retrive All Designation from Mst_Designation Table

            string strQryDesignation = "Select Distinct * from dbo.mst_designation  order by Desig_name";
            DataTable dtDesignation = Database.ExecuteTextDataTable(Session["con"].ToString(), strQryDesignation);
            ChkDesignationList.DataSource = dtDesignation;
            ChkDesignationList.DataTextField = dtDesignation.Columns[1].ToString();
            ChkDesignationList.DataValueField = dtDesignation.Columns[0].ToString();
            ChkDesignationList.DataBind();
            #endregion


            // Resets the filter fragments for this request. The blocks below set them from the
            // radio buttons as rendered on first load.
            qry1 = qry2 = qry3 = "";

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
                foreach (ListItem li in chkcompanylist.Items)
                {
                    if (li.Selected)
                    {

                        qry1 = qry1 + li.Value + ",";

                    }
                }
                // Drops the trailing comma, or adds NULL when nothing was selected. For items 1
                // and 2 the result is "companyid in(1,2)". With no selection it is "companyid
                // in(NULL)", which SQL never matches, so the filter returns no rows instead of
                // failing.
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ")";
            }
            else
            {

                qry1 = "";

            }


            // Allshift1 is the "some branches" choice, so only selected branch items go into the
            // fragment.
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
                qry2 = qry2 + ")";
            }
            else
            {
                qry2 = "";
            }

            // optfewDesignation controls the department filter, not the designation filter.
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
                qry3 = qry3 + ")";

            }
            else
            {
                qry3 = "";
            }
            qry4 = "";
            // When no filter applies, "empid=empid" (always true) follows the trailing "and " of
            // the employee query so the WHERE clause stays valid.
            if (qry1.Length == 0 && qry2.Length == 0 && qry3.Length == 0)
            {
                qry4 = "empid=empid ";
            }

            #region Fill Employee
            {
                // Any SQL error while building or running the employee query is swallowed, and the
                // employee list is then left unbound.
                try
                {
                    if (Session["Branch_per"] != null)
                    {
                        strBranch = Session["Branch_per"].ToString();

                        if (strBranch.Length == 0)
                        {
                            strBranch = "0";
                        }
                    }
                    else
                    {
                        Session["Branch_per"] = "0";
                    }

                    // Lists active employees in the permitted branches, shown as the lower-cased
                    // name followed by the employee code in brackets. The fragments are appended
                    // in order qry1, qry2, qry3, qry4.
                    DataTable ds = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select empid,LOWER(empname) +'('+Empcode +')'   as Empname " +
                  "  from dbo.mst_employee where active=1  and len(ReginDate)<6   " +
                  " and branchid in(" + strBranch + ") and " + qry1 + qry2 + qry3 + qry4 + " Order By Empname");

                    chkemployeelist.DataSource = ds;
                    chkemployeelist.DataTextField = ds.Columns[1].ToString();
                    chkemployeelist.DataValueField = ds.Columns[0].ToString();
                    chkemployeelist.DataBind();
                }
                catch (Exception ex)
                { }

            }
            #endregion

        }
    }

    #region Check All
    /// <summary>
    /// Selects every item of each list whose "all" radio button is checked. The lists are handled
    /// independently and none is rebound.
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

    #endregion


    #region Check Rights
    #region Check Rights
    /// <summary>
    /// Reads the user's permission string and grants access only if it holds 32 as an entry. For
    /// users whose id is "emp", a fixed list is used instead of Mst_user.
    /// </summary>
    private void CheckRights()
    {
        DataTable userrights;
        string str = "";
        bool valid = false;
        try
        {
            if (Session["uid"].ToString() != "emp")
            {
                // Takes the "per" column of the first matching Mst_user row. If no row matches,
                // Rows[0] throws and the catch denies access.
                userrights = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());

                str = userrights.Rows[0]["per"].ToString();
            }
            else
            {
                str = "21,42,43,52,27";
            }
            string s;
            int val1 = 32;
            string key = "";
            // Scans character by character and compares the text collected so far only when a
            // comma arrives. So "5,32," passes, but in "5,32" the final 32 is never compared
            // because no comma follows it. Spaces inside an entry are trimmed away.
            foreach (var VARIABLE in str)
            {
                s = VARIABLE.ToString();
                if (s == ",")
                {
                    int keyValue;
                    // TryParse means a non-numeric entry, or an empty one from ",,", simply fails
                    // the comparison.
                    if (int.TryParse(key, out keyValue) && val1 == keyValue)
                    {
                        valid = true;
                    }
                    key = "";
                }
                else
                {
                    key = key + s.Trim();
                }
            }
        }
        catch (Exception e)
        {
            // Any failure, such as a missing session value or a missing user row, counts as no
            // right.
            valid = false;
        }

        if (valid == false)
        {
            Response.Redirect("welcome.aspx");
        }
    }

    #endregion


    #endregion

    /// <summary>
    /// With "some companies" checked, rebinds the branch list to branches of the selected
    /// companies. With no company selected, "CompanyID in(NULL)" gives an empty branch list.
    /// </summary>
    private void fillBranch()
    {

        #region Fill Branch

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
            qry1 = qry1 + ")";
            // Binding uses columns 0 and 1 of Mst_Branch as value and text. Any error leaves the
            // branch list as it was.
            try
            {
                DataTable dsbranch = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select * from Mst_Branch Where  (" + qry1 + ") Order by  Branch_Name");


                Chkshiftlist.DataSource = dsbranch;
                Chkshiftlist.DataTextField = dsbranch.Columns[1].ToString();
                Chkshiftlist.DataValueField = dsbranch.Columns[0].ToString();
                Chkshiftlist.DataBind();


            }
            catch (Exception ex)
            { }

        }
        else
        {
            // When "some companies" is not checked, this branch rebinds the department list, not
            // the branch list, from BusinessObject.SelectMst_DepartmentList.
            DataTable brch = TelreVo.BusinessObject.SelectMst_DepartmentList();


            chkdepartmentlist.DataSource = brch;
            chkdepartmentlist.DataTextField = brch.Columns[1].ToString();
            chkdepartmentlist.DataValueField = brch.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }
        #endregion
    }

    /// <summary>
    /// Rebuilds the employee list using all four filters: company, branch, department and
    /// designation. Unlike fillemployee it adds the designation filter and uses the
    /// len(ReginDate)&lt;6 condition.
    /// </summary>
    private void fillemployeeDesig()
    {
        qry1 = qry2 = qry3 = qry4 = "";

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
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }
        else
        {

            // In "all" mode every item in the list goes into the IN clause, selected or not. The
            // employee filter therefore follows whatever the list currently holds, not the full
            // table.
            qry1 = " And companyid in(";
            foreach (ListItem li in chkcompanylist.Items)
            {

                qry1 = qry1 + li.Value + ",";

            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }


        #region Get Branch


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
        #endregion


        #region get Department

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
        #endregion



        #region Get Designation
        // optFewEmployee0 is the "some designations" radio. In it only checked designations count;
        // otherwise every listed designation does.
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

        #endregion

        #region Retrive All Employee

        // Branch permissions are passed as the @per parameter and split by dbo.SplitString. The
        // fragments qry1–qry4 each start with "and", so they can follow that clause directly.
        try
        {
            string strBranch = "";
            if (Session["Branch_per"] != null)
            {
                strBranch = Session["Branch_per"].ToString();

                if (strBranch.Length == 0)
                {
                    strBranch = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
            }
            DataTable ds = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,LOWER(empname) +'('+Empcode +')'   as Empname " +
                 "  from dbo.mst_employee where active=1  and len(ReginDate)<6     and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new System.Data.SqlClient.SqlParameter("@per", strBranch));
            // An empty result clears the employee list, so the list shows no employees left from
            // an earlier filter.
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
        #endregion
    }

    /// <summary>
    /// Same as fillemployeeDesig but without the designation filter, and with len(ReginDate)&lt;8
    /// instead of &lt;6. The save and view handlers call it in "all employees" mode to build the id
    /// list.
    /// </summary>
    private void fillemployee()
    {
        qry1 = qry2 = qry3 = "";

        #region Checking Company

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

        #endregion

        #region Fill Branch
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

        #endregion
        #region Fill Department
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
        #endregion

        // Clears qry4 so no designation fragment from an earlier call is appended to this query.
        qry4 = "";
        #region filling Employee

        {
            try
            {
                string strBranch = "";
                if (Session["Branch_per"] != null)
                {
                    strBranch = Session["Branch_per"].ToString();

                    if (strBranch.Length == 0)
                    {
                        strBranch = "0";
                    }
                }
                else
                {
                    Session["Branch_per"] = "0";
                }
                DataTable ds = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,LOWER(empname) +'('+Empcode +')'  as Empname " +
                  " from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new System.Data.SqlClient.SqlParameter("@per", strBranch));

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
        #endregion
    }

    /// <summary>
    /// In "some branches" mode, lists departments that have employees in the selected branches.
    /// Otherwise it rebinds the full department list from BusinessObject.
    /// </summary>
    private void Filldepartment()
    {

        #region filling Deapartment

        // Collects ids into a local string, not qry1. A trailing ")" replaces the last comma, so
        // "3,4," becomes "3,4)". That ")" closes the inner IN list, and the literal ")" in the
        // query closes the subquery.
        string qry = "";
        if (Allshift1.Checked)
        {

            qry1 = "BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {
                if (li.Selected)
                {

                    qry = qry + li.Value + ",";

                }
            }
            // If no branch is selected, qry stays empty and the SQL is malformed. The catch then
            // leaves the department list unchanged.
            if (qry.Length > 1)
            {
                qry = qry.Remove(qry.Length - 1);
                qry = qry + ")";
            }
            try
            {
                DataTable dsdept = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select * from Mst_Department Where DeptId " +
               "in(Select DeptId  from Mst_Employee  WHere BranchId in (" + qry + ") order BY Dept_name");

                chkdepartmentlist.DataSource = dsdept;
                chkdepartmentlist.DataTextField = dsdept.Columns[1].ToString();
                chkdepartmentlist.DataValueField = dsdept.Columns[0].ToString();
                chkdepartmentlist.DataBind();
            }
            catch (Exception ex)
            { }

        }
        else
        {
            DataTable dsdept = TelreVo.BusinessObject.SelectMst_DepartmentList();

            chkdepartmentlist.DataSource = dsdept;
            chkdepartmentlist.DataTextField = dsdept.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dsdept.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }
        #endregion
    }

    /// <summary>
    /// Fills Grid1 with raw punches of the employees in dbo.Temp_empid between the two date boxes,
    /// ordered by punch time. When ChkManualPunch is checked, it shows only rows with Ismanual='Y'.
    /// </summary>
    private void BindData()
    {
        string strQry;
        DataTable dts;
        if (ChkManualPunch.Checked)
        {
            // Expects dd/MM/yyyy text. The year, month and day pieces are joined as yyyyMMdd,
            // which matches CONVERT style 112, so BETWEEN compares them as strings in date order.
            // Shorter text makes Substring throw.
            string strdate1 = txtfromdate.Text.Substring(6, 4) + txtfromdate.Text.Substring(3, 2) + txtfromdate.Text.Substring(0, 2);
            string strdate2 = txttodate.Text.Substring(6, 4) + txttodate.Text.Substring(3, 2) + txttodate.Text.Substring(0, 2);
            strQry = "Select Tran_MachineRawPunchId as Rwid,Empname,Dept_Name,t1.Cardno,"
                       + "CONVERT(VARCHAR(26), PunchDateTime, 109) as PunchDateTime from  "
                      + "dbo.Mst_Employee e, dbo.Temp_empid t ,dbo.Mst_department d ,dbo.Tran_MachineRawPunch t1 where e.empid=t.empid And e.Deptid=d.DeptId "
                      + " and e.CardNo=t1.cardno  and "
                      + " convert(char(8),punchdatetime,112) between '" + strdate1.Replace("'", "''") + "' and  '" + strdate2.Replace("'", "''") + "' and  Ismanual='Y' order by PunchDateTime ";
            dts = Database.ExecuteTextDataTable(Session["con"].ToString(), strQry);
            Grid1.DataSource = dts;
            Grid1.EmptyDataText = "No Data Found";
            Grid1.DataBind();
        }
        else
        {
            string strdate1 = txtfromdate.Text.Substring(6, 4) + txtfromdate.Text.Substring(3, 2) + txtfromdate.Text.Substring(0, 2);
            string strdate2 = txttodate.Text.Substring(6, 4) + txttodate.Text.Substring(3, 2) + txttodate.Text.Substring(0, 2);

            string strQry1 = "Select Tran_MachineRawPunchId as Rwid,Empname,Dept_Name,t1.Cardno,CONVERT(VARCHAR(26), PunchDateTime, 109) as PunchDateTime from  "
                        + "dbo.Mst_Employee e, dbo.Temp_empid t ,dbo.Mst_department d ,dbo.Tran_MachineRawPunch t1 where e.empid=t.empid And e.Deptid=d.DeptId "
                        + " and e.CardNo=t1.cardno  and "
                        + " convert(char(8),punchdatetime,112) between '" + strdate1.Replace("'", "''") + "' and  '" + strdate2.Replace("'", "''") + "' order by PunchDateTime ";
            DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), strQry1);
            Grid1.DataSource = dt;
            Grid1.EmptyDataText = "No Data Found";
            Grid1.DataBind();
        }


    }

    /// <summary>
    /// Saves a manual punch for the chosen employees on one date. It stores ids in Temp_empid,
    /// inserts in and out rows per employee, then recalculates that employee's duty register and
    /// attendance for that single day.
    /// </summary>
    protected void cmdsave_Click(object sender, EventArgs e)
    {

        // For Persian users the picker value is read as year/month/day at offsets 0, 5 and 8. It
        // is converted into TxtPunchDate in dd/MM/yyyy, the form the rest of the method slices.
        if (Convert.ToString(Session["language"]) == "Persian")
        {
            try
            {
                TxtPunchDate.Text = Database.getEnglishDate(TxtPunchDate1.Text.Substring(0, 4), TxtPunchDate1.Text.Substring(5, 2), TxtPunchDate1.Text.Substring(8, 2),
    "dd/MM/yyyy");
            }
            catch (Exception ex)
            {
                string text = "<script> alert('Message: Please select Punch Date')</script>";
                // Startup scripts registered with the same key "vv" are added only once per page,
                // so within one request only the first alert registered here appears.
                this.Page.RegisterStartupScript("vv", text);
                return;
            }
        }

        #region insert mannual Parch

        try
        {
            qry4 = "";

            // These checks reuse qry1 as scratch space. Each alert only informs the user: the
            // method does not return, so saving goes on with whatever selection exists.
            if (FewCompany.Checked)
            {
                qry1 = "";
                foreach (ListItem li in chkcompanylist.Items)
                {
                    if (li.Selected)
                    {
                        qry1 = qry1 + li.Value + ",";

                    }
                }
                if (qry1.Trim().Equals(""))
                {
                    string text = "<script> alert('Message: Please select company name')</script>";
                    this.Page.RegisterStartupScript("vv", text);

                }
            }

            if (optfewDesignation.Checked)
            {
                qry1 = "";
                foreach (ListItem li in chkdepartmentlist.Items)
                {
                    if (li.Selected)
                    {
                        qry1 = qry1 + li.Value + ",";

                    }
                }
                if (qry1.Trim().Equals(""))
                {
                    string text = "<script> alert('Message: Please select department name')</script>";
                    this.Page.RegisterStartupScript("vv", text);

                }
            }



            if (optFewEmployee.Checked)
            {
                qry4 = "";
                foreach (ListItem li in chkemployeelist.Items)
                {
                    if (li.Selected)
                    {
                        qry4 = qry4 + li.Value + "|";

                    }
                }
                if (qry4.Trim().Equals(""))
                {
                    string text = "<script> alert('Message: Please select employee name')</script>";
                    this.Page.RegisterStartupScript("vv", text);

                }
            }
            else
            {

                // In "all employees" mode the list is rebuilt first, so every employee it now
                // holds, selected or not, gets the punch.
                fillemployee();
                qry4 = "";

                foreach (ListItem li in chkemployeelist.Items)
                {
                    qry4 = qry4 + li.Value + "|";
                }


            }
            // Users of type "emp" can only punch for themselves: their own empid replaces any list
            // built above.
            if (Session["utype"].ToString() == "emp")
            {
                qry4 = Session["empid"].ToString() + "|";
                BusinessObject.InsertEmpId(qry4);
            }
            else
            {
                BusinessObject.InsertEmpId(qry4);
            }


            // The Sms_Api and shift tables are loaded once, before the loop, and passed to every
            // attendance calculation.
            DataTable dts = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select * from  Sms_Api");
            DataTable dtShift = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select * from mst_shift order by shiftcode");
            // Reads card number and employee code for each employee in the Temp_empid set that
            // InsertEmpId was given.
            DataTable dtemp = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select Empid, CardNo,empcode from  dbo.Mst_EMployee where  Empid in(Select Empid  from  dbo.Temp_empid)");

            string strCardNo;
            DateTime dtdateTime;
            string strPunchDateTime;
            int intCntr;
            string strCode;
            bool blnFailed = false;
            {
                if (dtemp.Rows.Count > 0)
                {
                    for (intCntr = 0; intCntr <= dtemp.Rows.Count - 1; intCntr++)
                    {
                        // Each employee has its own try block, so one failure sets blnFailed and
                        // the loop carries on with the rest.
                        try
                        {
                            strCardNo = "";
                            strCode = "";
                            // Turns dd/MM/yyyy into yyyy/MM/dd. For example, day 05, month 03
                            // becomes year/03/05, which is the form written to PunchDatetime and
                            // later parsed by DateTime.Parse.
                            strPunchDateTime = TxtPunchDate.Text.Substring(6, 4)
                                    + "/" + TxtPunchDate.Text.Substring(3, 2) + "/" +
                                  TxtPunchDate.Text.Substring(0, 2);
                            strCardNo = dtemp.Rows[intCntr]["CardNo"].ToString();
                            strCode = dtemp.Rows[intCntr]["empcode"].ToString();
                            string strDateTime;
                            string strDateTime1;
                            // A time is written only if it is longer than four characters. "09:30"
                            // (five) is saved, while "930" or an empty box skips that punch. In
                            // and out punches are separate rows with the same date, remark, and
                            // ISManual 'Y'.
                            if (txttime.Text.Length > 4)
                            {
                                strDateTime = strPunchDateTime + " " + txttime.Text.Trim();
                                Database.ExecuteText(Session["con"].ToString(), "INSERT INTO dbo.Tran_MachineRawPunch ([CardNo],[PunchDatetime],[P_Day],[ISManual],[PayCode],Remark)"
                              + "  VALUES('" + strCardNo + "', '" + strDateTime.Replace("'", "''") + "','N','Y','" + strCode + "','" + txtremark.Text.Trim().Replace("'", "''") + "')");
                            }
                            if (TxtOutTime.Text.Length > 4)
                            {
                                strDateTime1 = strPunchDateTime + " " + TxtOutTime.Text.Trim();
                                Database.ExecuteText(Session["con"].ToString(), "INSERT INTO dbo.Tran_MachineRawPunch ([CardNo],[PunchDatetime],[P_Day],[ISManual],[PayCode],Remark)"
                    + "  VALUES('" + strCardNo + "', '" + strDateTime1.Replace("'", "''") + "','N','Y','" + strCode + "','" + txtremark.Text.Trim().Replace("'", "''") + "')");
                            }

                            // Attendance is recalculated for this employee even when neither time
                            // was long enough to insert a row.
                            dtdateTime = DateTime.Parse(strPunchDateTime);
                            // The start and end date are the same, so only the punch day is
                            // regenerated and recalculated.
                            AttendanceCalculation.GenerateDutyRegisterforMonthFast(int.Parse(dtemp.Rows[intCntr]["Empid"].ToString()), dtdateTime,
                                dtdateTime, Session["con"].ToString());

                            AttendanceCalculation.CalculateAttendanceFast(int.Parse(dtemp.Rows[intCntr]["Empid"].ToString()), dtdateTime,
                                dtdateTime, Session["con"].ToString(), dtShift, dts, 0);


                        }
                        catch (Exception ex)
                        {
                            blnFailed = true;
                        }
                    }
                    // Clearing the times after the loop means a second click on save does not
                    // insert the same punches again.
                    txttime.Text = "";
                    TxtOutTime.Text = "";
                    Label3.Text = blnFailed ? "Punch Insert Failed for some employees " : "Punch Insert Sucessfully ";
                    // Refreshes the grid using the current date range. If those boxes are not in
                    // dd/MM/yyyy form, the exception goes to the outer empty catch after Label3 is
                    // already set.
                    BindData();
                }
                else
                {
                    Label3.Text = "No  Employee Found ";
                }
            }
        }
        catch (Exception ex)
        {
        }
        #endregion
    }
    /// <summary>
    /// Lists punches for the chosen employees and date range. It fills Temp_empid the same way save
    /// does, then calls BindData.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (Convert.ToString(Session["language"]) == "Persian")
        {

            try
            {
                txtfromdate.Text = Database.getEnglishDate(txtfromdate1.Text.Substring(0, 4), txtfromdate1.Text.Substring(5, 2), txtfromdate1.Text.Substring(8, 2),
                 "dd/MM/yyyy");
                txttodate.Text = Database.getEnglishDate(txttodate1.Text.Substring(0, 4), txttodate1.Text.Substring(5, 2), txttodate1.Text.Substring(8, 2),
                     "dd/MM/yyyy");
            }
            catch (Exception ex)
            {

                string text = "<script> alert('Message: Please select fromdate to Todate')</script>";
                this.Page.RegisterStartupScript("vv", text);
                return;
            }
        }

        // Needs at least nine characters, which fits the ten-character dd/MM/yyyy form and guards
        // the Substring calls in BindData.
        if (txtfromdate.Text.Length < 9)
        {
            string text = "<script> alert('Message: Please Select From Date ! :')</script>";
            this.Page.RegisterStartupScript("vv", text);
            txtfromdate.Focus();
            return;
        }

        if (txttodate.Text.Length < 9)
        {
            string text = "<script> alert('Message: Please Select To date ! :')</script>";
            this.Page.RegisterStartupScript("vv", text);
            txttodate.Focus();
            return;
        }

        #region Load Original Data
        try
        {
            qry4 = "";

            if (FewCompany.Checked)
            {
                qry1 = "";
                foreach (ListItem li in chkcompanylist.Items)
                {
                    if (li.Selected)
                    {
                        qry1 = qry1 + li.Value + ",";

                    }
                }
                if (qry1.Trim().Equals(""))
                {
                    string text = "<script> alert('Message: Please select company name')</script>";
                    this.Page.RegisterStartupScript("vv", text);

                }
            }
            if (optfewDesignation.Checked)
            {
                qry1 = "";
                foreach (ListItem li in chkdepartmentlist.Items)
                {
                    if (li.Selected)
                    {
                        qry1 = qry1 + li.Value + ",";

                    }
                }
                if (qry1.Trim().Equals(""))
                {
                    string text = "<script> alert('Message: Please select department name')</script>";
                    this.Page.RegisterStartupScript("vv", text);

                }
            }

            if (optFewEmployee.Checked)
            {
                qry4 = "";
                foreach (ListItem li in chkemployeelist.Items)
                {
                    if (li.Selected)
                    {
                        qry4 = qry4 + li.Value + "|";

                    }
                }
                if (qry4.Trim().Equals(""))
                {
                    string text = "<script> alert('Message: Please select employee name')</script>";
                    this.Page.RegisterStartupScript("vv", text);

                }
            }
            else
            {

                // Rebuilds the list so "all employees" means everyone the current filters allow,
                // whether selected or not.
                fillemployee();
                qry4 = "";

                foreach (ListItem li in chkemployeelist.Items)
                {
                    qry4 = qry4 + li.Value + "|";
                }
            }
            if (Session["utype"].ToString() == "emp")
            {
                qry4 = Session["empid"].ToString() + "|";
                BusinessObject.InsertEmpId(qry4);
            }
            else
            {
                BusinessObject.InsertEmpId(qry4);
            }

            BindData();
        }
        catch (Exception ex)
        {
            string text = "<script> alert('Message: Error During Download Data :')</script>";
            this.Page.RegisterStartupScript("vv", text);
        }
        #endregion
    }

    /// <summary>
    /// Despite its name, this handler deletes every grid row whose cbRows box is checked, by the
    /// row's data key, then rebinds the grid.
    /// </summary>
    protected void cmdShowReport_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow r in Grid1.Rows)
        {
            CheckBox cbRows = (CheckBox)r.FindControl("cbRows");
            if (cbRows.Checked)
            {
                // The key is read from Grid1.DataKeys at the row's index, which must hold the
                // Tran_MachineRawPunch id, and goes into the DELETE.
                int iRawID = Convert.ToInt32(Grid1.DataKeys[r.RowIndex].Value);
                Database.ExecuteTextDataTable(Session["con"].ToString(), "Delete From dbo.Tran_MachineRawPunch Where  Tran_MachineRawPunchId=" + iRawID);
            }
        }
        BindData();
    }

    protected void btnClose_Click(object sender, EventArgs e)
    {
        Response.Redirect("Welcome.aspx");
    }

    /// <summary>
    /// Only warns when the in-time cannot be parsed as a TimeSpan. The text is kept, and save later
    /// judges it only by its length.
    /// </summary>
    protected void txttime_TextChanged(object sender, EventArgs e)
    {
        try
        {
            TimeSpan.Parse(txttime.Text.Trim());
        }
        catch (Exception ex)
        {
            string text = "<script> alert('Message: Please Input a valid Time :')</script>";
            this.Page.RegisterStartupScript("vv", text);
        }
    }
    /// <summary>
    /// Enables the employee list only in "some employees" mode, then rebuilds it from the current
    /// filters.
    /// </summary>
    protected void optAllemployee_CheckedChanged(object sender, EventArgs e)
    {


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
    /// Selects every company, reloads branches from all permitted branches ordered by company, and
    /// then cascades the refresh through branches, departments and employees.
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
            DataTable ds = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select * from Mst_Branch where BranchId in(select Item from dbo.SplitString(@per, ',')) order by CompanyID", new System.Data.SqlClient.SqlParameter("@per", Convert.ToString(Session["Branch_per"])));

            Chkshiftlist.DataSource = ds;
            Chkshiftlist.DataTextField = ds.Columns[1].ToString();
            Chkshiftlist.DataValueField = ds.Columns[0].ToString();
            Chkshiftlist.DataBind();

        }

        // With "some companies" unchecked, fillBranch rebinds the department list, and
        // Filldepartment right after rebinds it again.
        fillBranch();
        Filldepartment();
        fillemployee();

    }
    /// <summary>
    /// A company selection change refreshes the lists below it in order: branches, then
    /// departments, then employees.
    /// </summary>
    protected void chkcompanylist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillBranch();
        Filldepartment();
        fillemployee();
    }

    /// <summary>
    /// Marks all branches selected before refreshing departments and employees. Those refreshes
    /// read the selection only in "some branches" mode.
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
    /// Department and designation changes use fillemployeeDesig, so the designation filter also
    /// applies to the new employee list.
    /// </summary>
    protected void chkdepartmentlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployeeDesig();
    }



    /// <summary>
    /// Only selects designations; the employee list is not refreshed here.
    /// </summary>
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
    protected void ChkDesignationList_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployeeDesig();
    }
    /// <summary>
    /// Only enables the list. Switching to "some employees" does not rebuild it.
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
    /// CheckBox1 through CheckBox5 select or clear every item of their list: companies, branches,
    /// departments, designations and employees. None of them triggers a refill.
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
    protected void FewCompany_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void TxtOutTime_TextChanged(object sender, EventArgs e)
    {

    }
    protected void Grid1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Static fields are shared by all users and requests of the application. Page_Load resets both
    /// to zero.
    /// </summary>
    public static TimeSpan totaltime;
    public static TimeSpan totaltime1;
    /// <summary>
    /// Filter fragments rebuilt by each fill method. The page object is created anew for each
    /// request, so they do not carry over between postbacks.
    /// </summary>
    public string qry1, qry2, qry3;
}
