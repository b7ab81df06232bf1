/*
 * An ASP.NET Web Forms page that adds or edits one holiday row in Mst_Holiday and ties it to a set
 * of employees chosen through cascading checkbox filters for company, branch (Chkshiftlist),
 * department and designation. On the first request Page_Load sets the layout, loads label text
 * from a per-language XML file, loads the holiday named by the RowId query value, binds the filter
 * lists and the employee list, and ticks the employees already stored on the holiday. On postback,
 * each filter's change handler rebuilds SQL filter fragments in the shared fields qry1 to qry4 and
 * rebinds the employee list through fillemployee or fillemployeeDesig, so department lists are
 * refreshed before employees wherever both are needed. cmdShowReport_Click gathers the chosen
 * employee ids, turns the dd/MM/yyyy date into yyyy/MM/dd, inserts (RowId 0) or updates the
 * holiday, marks matching TRan_Attendance rows as holiday, and reports the outcome through a
 * startup alert.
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
using System.Web.UI.DataVisualization.Charting;
using System.Web.UI.WebControls.Adapters;


public partial class Holiday : System.Web.UI.Page
{
    /// <summary>
    /// SQL filter fragments shared by Page_Load, Filldepartment, fillemployee and
    /// fillemployeeDesig; each method rebuilds the ones it uses before concatenating them into a
    /// query. qry1 to qry3 hold the company, branch and department conditions, and qry4 (declared
    /// at the end of the class) holds the fourth.
    /// </summary>
    public string qry1;
    public string qry2;
    public string qry3;

    protected void Page_Load(object sender, EventArgs e)
    {

        // Turns off caching of the response, so the browser fetches a fresh copy of the page
        // rather than reusing a stored one.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);





        // All setup below runs only on the first request. Postbacks rely on view state for the
        // bound lists and on the event handlers to rebind them.
        if (!IsPostBack)
        {
            // A menutype of "H" gives a full-width fluid container, and any other value gives a
            // fixed-width one. The card header class is the same in both branches.
            if (Database.menutype == "H")
            {
                Holiday12.Attributes.Add("class", "container-fluid");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");

            }
            else
            {
                Holiday12.Attributes.Add("class", "container");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");



            }
            // Label and button text comes from App_Data/<language>.xml, read into a DataSet. Each
            // column of row 0 in its "Holiday" table supplies one control's text.
            if (Session["language"] != null)
            {
                string strd;
                strd = Session["language"].ToString().Trim();
                System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(Server.MapPath("~/App_Data/" + strd + ".xml"));
                System.Data.DataSet ds = new System.Data.DataSet();
                ds.ReadXml(reader);
                reader.Close();


                // The check only covers a file that yields no tables at all. The lookups below
                // still expect a table named "Holiday" with every listed column.
                if (ds.Tables.Count != 0)
                {


                    lblAddEditHoliDay.Text = ds.Tables["Holiday"].Rows[0]["lblAddEditHoliDay"].ToString();
                    lblHoliDayDetails.Text = ds.Tables["Holiday"].Rows[0]["lblHoliDayDetails"].ToString();
                    lblHolidayName.Text = ds.Tables["Holiday"].Rows[0]["lblHolidayName"].ToString();
                    lblHolidayDate.Text = ds.Tables["Holiday"].Rows[0]["lblHolidayDate"].ToString();
                    lblDescription.Text = ds.Tables["Holiday"].Rows[0]["lblDescription"].ToString();
                    lblSelectionBy.Text = ds.Tables["Holiday"].Rows[0]["selectionby"].ToString();
                    lblAllCompany.Text = ds.Tables["Holiday"].Rows[0]["lblAllCompany"].ToString();
                    lblFewCompany.Text = ds.Tables["Holiday"].Rows[0]["lblFewCompany"].ToString();
                    lblAllBranch.Text = ds.Tables["Holiday"].Rows[0]["lblAllBranch"].ToString();
                    lblFewBranch.Text = ds.Tables["Holiday"].Rows[0]["lblFewBranch"].ToString();
                    lblAllDepartment.Text = ds.Tables["Holiday"].Rows[0]["lblAllDepartment"].ToString();
                    lblFewDepartment.Text = ds.Tables["Holiday"].Rows[0]["lblFewDepartment"].ToString();
                    lblAllDesignation.Text = ds.Tables["Holiday"].Rows[0]["lblAllDesignation"].ToString();
                    lblFewDesignation.Text = ds.Tables["Holiday"].Rows[0]["lblFewDesignation"].ToString();

                    lblAllemployee.Text = ds.Tables["Holiday"].Rows[0]["lblAllemployee"].ToString();
                    lblFewEmployee.Text = ds.Tables["Holiday"].Rows[0]["lblFewEmployee"].ToString();

                    cmdShowReport.Text = ds.Tables["Holiday"].Rows[0]["cmdShowReport"].ToString();
                    btnClose.Text = ds.Tables["Holiday"].Rows[0]["btnClose"].ToString();
                    


                }
            }

            // In Persian mode the DatePicker1 panel replaces txtholidate and starts at today's
            // Persian date, formatted as yyyy/MM/dd with zero padding.
            if (Session["language"] == "Persian")
            {
                System.Globalization.PersianCalendar prC = new System.Globalization.PersianCalendar();
                string strper = prC.GetYear(DateTime.Now).ToString("0000") + "/" + prC.GetMonth(DateTime.Now).ToString("00") + "/" + prC.GetDayOfMonth(DateTime.Now).ToString("00");
                Panel53.Visible = true;
                DatePicker1.DatePersian = strper;
                txtholidate.Visible = false;


            }



            // A session without a uid is sent to Default.aspx before any database work happens.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }

            // RowId selects the holiday to edit, and 0 means a new one, as cmdShowReport_Click
            // also assumes. The page needs this query value, because a missing one makes ToString
            // throw here.
            int RowId = Convert.ToInt32(Request.QueryString["RowId"].ToString());
            // SQL Server style 103 in Convert returns HolidayDate as dd/mm/yyyy text, which is the
            // format txtholidate and ToSqlDate expect.
            System.Data.DataTable dtHoliday = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select HoliDayId,Description,HolidayName,Convert(char(10),HolidayDate,103) as HoliDayDate ,EmpId from   dbo.Mst_HoliDay  where Holidayid=" + RowId + "");
            if (dtHoliday.Rows.Count > 0)
            {
                txtholidayname.Text = dtHoliday.Rows[0]["HolidayName"].ToString();
                txtholidate.Text = dtHoliday.Rows[0]["HolidayDate"].ToString();
                if (Session["language"] == "Persian")
                {
                    // Reorders the dd/mm/yyyy text into mm/dd/yyyy (characters 3-4, then 0-1, then
                    // 6-9) before parsing, and then shows the Persian form in the picker.
                    DateTime dtime = DateTime.Parse(txtholidate.Text.Substring(3, 2) + "/" + txtholidate.Text.Substring(0, 2) + "/" + txtholidate.Text.Substring(6, 4));
                    DatePicker1.Text = Database.getPersianDate(dtime);
                }
                txtholidaydesc.Text = dtHoliday.Rows[0]["Description"].ToString();
                qry4 =  dtHoliday.Rows[0]["Empid"].ToString(); 
            }
           
          
            // Runs the schema change on every first load; AddHolidayEmpidColumn ignores its own
            // failures, so this call never stops the page.
            AddHolidayEmpidColumn();



                string cmpavalible = "";



            // Company_per is a comma-separated id list placed directly inside IN(...). When it is
            // empty the company list is left unbound.
            if (Session["Company_per"].ToString().Length > 0)
            {
                cmpavalible = Session["Company_per"].ToString();
                System.Data.DataTable dtc = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct CompanyId,Companyname from dbo.Mst_Company where   CompanyId in(" + cmpavalible + ")  order By CompanyId ");
                chkcompanylist.DataSource = dtc;
                chkcompanylist.DataTextField = dtc.Columns[1].ToString();
                chkcompanylist.DataValueField = dtc.Columns[0].ToString();
                chkcompanylist.DataBind();
            }



            string branchavalible = "";


            // A missing or empty branch permission becomes "0", so that the IN(...) clauses below
            // always have a value. An empty IN () would be a SQL syntax error.
            if (Session["Branch_per"] != null)
            {

                branchavalible = Session["Branch_per"].ToString();

                if (branchavalible.Length == 0)
                {
                    branchavalible = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
                branchavalible = "0";

            }


            string strb;
            // Chkshiftlist is bound to branches: its text is Branch_name and its value is
            // BranchId.
            strb = "Select  BranchId,Branch_name from   dbo.Mst_Branch where BranchId in(" + branchavalible + ") Order By  Branch_Name ";
            System.Data.DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), strb);
            Chkshiftlist.DataSource = dt;

            Chkshiftlist.DataTextField = dt.Columns[1].ToString();
            Chkshiftlist.DataValueField = dt.Columns[0].ToString();
            Chkshiftlist.DataBind();



            // Lists only the departments that have at least one employee in the permitted
            // branches. Because the query uses Select *, column 1 must be the name and column 0
            // the id.
            System.Data.DataTable dtd = Database.ExecuteTextDataTable
                  (HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_Department  where Deptid in(Select Distinct DeptID" +
                                                    "  from dbo.mst_employee Where  BranchId in(" + branchavalible + ")) order by dept_name");
            chkdepartmentlist.DataSource = dtd;
            chkdepartmentlist.DataTextField = dtd.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dtd.Columns[0].ToString();
            chkdepartmentlist.DataBind();




            // Designations are listed in full, with no branch or company restriction.
            System.Data.DataTable dtdesig = Database.ExecuteTextDataTable
                  (HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_designation  Order by  Desig_name");
            ChkDesignationList.DataSource = dtdesig;
            ChkDesignationList.DataTextField = dtdesig.Columns[1].ToString();
            ChkDesignationList.DataValueField = dtdesig.Columns[0].ToString();
            ChkDesignationList.DataBind();








            // On first load the radio buttons hold their markup defaults, and the lists have just
            // been bound with nothing selected. Any "few" option therefore produces an in(NULL)
            // fragment.
            qry1 = "";
            qry2 = "";
            qry3 = "";
            if (optFewEmployee.Checked == true)
            {
                chkemployeelist.Enabled = true;
            
            }
            if (optAllemployee.Checked == true)
            {

                chkemployeelist.Enabled = false;
            }





            // Builds the company fragment. With 3 and 7 selected it goes "companyid in(3,7," and
            // then "companyid in(3,7)". With nothing selected, NULL is appended instead, giving
            // "companyid in(NULL)", which matches no row. The branch and department fragments
            // below follow the same pattern.
            if (FewCompany.Checked == true)
            {
                qry1 = "companyid in(";

                foreach (ListItem cmp in chkcompanylist.Items)
                {
                    if (cmp.Selected)
                    {
                        qry1 = qry1 + cmp.Value + ",";
                    }

                }
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ")";

            }
            else
            {
                qry1 = "";
            }



            if (Allshift1.Checked == true)
            {

                qry2 = "and BranchID in(";

                foreach (ListItem shift in Chkshiftlist.Items)
                {
                    if (shift.Selected)
                    {
                        qry2 = qry2 + shift.Value + ",";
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
                foreach (ListItem Dept in chkdepartmentlist.Items)
                {
                    if (Dept.Selected)
                    {
                        qry3 = qry3 + Dept.Value + ",";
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

            // When no filter fragment applies, qry4 becomes the always-true " empid=empid ". That
            // way the " and " placed before the fragments in the employee query is still followed
            // by a condition.
            if (qry1.Length == 0 && qry2.Length == 0 && qry3.Length == 0)
            {
                qry4 = " empid=empid ";

            }




            // Any failure in this block is swallowed and leaves the employee list as it stands.
            // For example, if no holiday row matched RowId, the list is bound but Rows[0] throws,
            // so no employee gets ticked.
            try
            {
                if (Session["Branch_per"] != null)
                {

                    branchavalible = Session["Branch_per"].ToString();

                    if (branchavalible.Length == 0)
                    {
                        branchavalible = "0";
                    }
                }
                else
                {
                    Session["Branch_per"] = "0";

                }
                // Page_Load lists only active employees whose ReginDate is empty (len < 1) in the
                // permitted branches. The postback fill methods use len < 8 instead.
                System.Data.DataTable dte = TelreVo.BusinessObject.Select_GetQuery("Select empid,cardno+' : '+empname  as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<1 and branchid in(" + branchavalible + ") and " + qry1 + qry2 + qry3 + qry4 + " Order By Empname");
                chkemployeelist.DataSource = dte;

                chkemployeelist.DataTextField = dte.Columns[1].ToString();
                chkemployeelist.DataValueField = dte.Columns[0].ToString();

                chkemployeelist.DataBind();
                string holidayEmpIds;

                // Stored ids are comma-separated. Commas become spaces, and both sides are padded
                // with spaces so that only whole ids match. For example, "12,5" becomes " 12 5 ":
                // value 5 (" 5 ") is ticked, but value 2 (" 2 ") is not.
                holidayEmpIds = dtHoliday.Rows[0]["Empid"].ToString().Replace(',', ' ');

                foreach (ListItem chklist in chkemployeelist.Items)
                {

                    if ((" " + holidayEmpIds.Trim() + " ").Contains(" " + chklist.Value.Trim() + " "))
                    {
                        chklist.Selected = true;
                    }
                }


            }
            catch (Exception Ex)
            {

            }

        }
    }

    /// <summary>
    /// Tries to add an Empid column to mst_Holiday and then change its type to XML. Each statement
    /// has its own try, so a failure of the first (for example, the column already exists) does not
    /// skip the second, and both errors are discarded.
    /// </summary>
    private void AddHolidayEmpidColumn()
    {
        try
        {
            Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Alter  Table dbo.mst_Holiday Add Empid varchar(5000)");
        }
        catch (Exception Ex)
        {

        }

        try
        {
            Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "ALTER TABLE  Dbo.mst_Holiday ALTER COLUMN Empid XML");
        }
        catch (Exception Ex)
        {

        }
    }

    /// <summary>
    /// Rebuilds all four fragments, including a designation filter in qry4, and rebinds the
    /// employee list. It is reached only through ChkDesignationList_SelectedIndexChanged.
    /// </summary>
    private void fillemployeeDesig()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";
        qry4 = "";

        // Here the fragments start with "And"/"and" because they follow the branch condition in
        // the query. When a "few" option is off, the fragment still lists every item in that
        // checkbox list rather than dropping the filter, so an empty list gives in(NULL) and no
        // employees.
        if (FewCompany.Checked == true)
        {
            qry1 = " And companyid in(";

            foreach (ListItem cmp in chkcompanylist.Items)
            {
                if (cmp.Selected)
                {
                    qry1 = qry1 + cmp.Value + ",";
                }

            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }
        else
        {
            qry1 = " And companyid in(";

            foreach (ListItem cmp in chkcompanylist.Items)
            {
                qry1 = qry1 + cmp.Value + ",";
            }

            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";

        }



        if (Allshift1.Checked == true)
        {

            qry2 = "and BranchID in(";

            foreach (ListItem shift in Chkshiftlist.Items)
            {
                if (shift.Selected)
                {
                    qry2 = qry2 + shift.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";

        }
        else
        {
            qry2 = "and BranchID in(";

            foreach (ListItem shift in Chkshiftlist.Items)
            {
                qry2 = qry2 + shift.Value + ",";

            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";

        }
        if (optfewDesignation.Checked == true)
        {


            qry3 = "and deptid in(";
            foreach (ListItem Dept in chkdepartmentlist.Items)
            {
                if (Dept.Selected)
                {
                    qry3 = qry3 + Dept.Value + ",";
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";

        }
        else
        {

            qry3 = "and deptid in(";
            foreach (ListItem Dept in chkdepartmentlist.Items)
            {
                qry3 = qry3 + Dept.Value + ",";
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";


        }

        // optFewEmployee0 decides whether only the ticked designations, or every listed
        // designation, go into the DesigID filter.
        if (optFewEmployee0.Checked == true)
        {


            qry4 = "and DesigID in(";
            foreach (ListItem Desig in ChkDesignationList.Items)
            {
                if (Desig.Selected)
                {
                    qry4 = qry4 + Desig.Value + ",";
                }
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ")";

        }
        else
        {

            qry4 = "and DesigID in(";
            foreach (ListItem Desig in ChkDesignationList.Items)
            {
                qry4 = qry4 + Desig.Value + ",";
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ")";


        }


        try
        {
            string branchavalible = "";


            if (Session["Branch_per"] != null)
            {

                branchavalible = Session["Branch_per"].ToString();

                if (branchavalible.Length == 0)
                {
                    branchavalible = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";

            }
            // The branch permission list is passed as the @per parameter and split on commas by
            // dbo.SplitString. The other fragments are concatenated into the text.
            System.Data.DataTable dtU = Database.ExecuteTextDataTable
                (HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,cardno+' : ' +empname as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) "
                + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new System.Data.SqlClient.SqlParameter("@per", branchavalible));


            // With no matching rows the list is cleared, so employees from the previous filter do
            // not stay on screen.
            if (dtU.Rows.Count > 0)
            {
                chkemployeelist.DataSource = dtU;
                chkemployeelist.DataTextField = dtU.Columns[1].ToString();
                chkemployeelist.DataValueField = dtU.Columns[0].ToString();

                chkemployeelist.DataBind();
            }
            else
            {
                chkemployeelist.Items.Clear();
                chkemployeelist.DataBind();

            }
        }
        catch (Exception Ex)
        {

        }

    }


    /// <summary>
    /// Saves the holiday. It collects the employee ids, converts the date or dates, inserts or
    /// updates the holiday, flags attendance, and then reports the result through the result code.
    /// </summary>
    protected void cmdShowReport_Click(object sender, EventArgs e)
    {

        try
        {

            string Empid = "";


            if (optFewEmployee.Checked == true || optFewEmployee.Checked == false)
            {
                Empid = "";
                // With the "few employees" option only the ticked employees are saved. Otherwise
                // every employee currently in the list is saved.
                if (optFewEmployee.Checked == true)
                {
                    foreach (ListItem empid in chkemployeelist.Items)
                    {
                        if (empid.Selected)
                        {
                            Empid = Empid + empid.Value + ",";
                        }
                    }


                }
                else
                {
                    foreach (ListItem empid in chkemployeelist.Items)
                    {
                        Empid = Empid + empid.Value + ",";
                    }

                }
                // Drops the trailing comma, for example "4,9," becomes "4,9". With no employees,
                // Empid stays empty.
                if (Empid.Length > 1)
                {
                    Empid = Empid.Remove(Empid.Length - 1);
                }

            }

          

            // The fixed default in strd is saved as AdjustmentDate unless chkadjust is checked.
            string strd = "1900/01/01";
            if (Session["language"] == "Persian")
            {
                try
                {

                    // Converts the picker's yyyy/MM/dd text (characters 0-3, 5-6 and 8-9) into a
                    // Gregorian dd/MM/yyyy string in txtholidate, so the rest of the method
                    // handles a single format. Only Aspose.Excel.ExcelException is caught here;
                    // any other error goes to the outer catch, and nothing is saved.
                    txtholidate.Text = Database.getEnglishDate(DatePicker1.Text.Substring(0, 4), DatePicker1.Text.Substring(5, 2), DatePicker1.Text.Substring(8, 2), "dd/MM/yyyy");
                }
                catch (Aspose.Excel.ExcelException exc)
                {
                }
            }







            string strHolidayDt;
            // The holiday date, and the adjustment date when checked, are sent to SQL as
            // yyyy/MM/dd text built by ToSqlDate.
            strHolidayDt = ToSqlDate(txtholidate.Text);
            if (chkadjust.Checked == true)
            {
                strd = ToSqlDate(txtholiadjustdate.Text);

            }
            int result;
            result = 0;
            int RowId, x;
            string s;
            RowId = Convert.ToInt32(Request.QueryString["RowId"].ToString());
            // RowId 0 inserts a new holiday; any other value updates that holiday.
            if (RowId == 0)
            {

                try
                {

                    if (result == 0)
                    {
                        x = 0;
                        if (chkadjust.Checked == true)
                        {
                            x = 1;
                        }
                        else
                        {
                            x = 0;

                        }


                        // result is set to 9 before the insert and reset to 0 only after the
                        // insert succeeds. If the insert throws, 9 remains and the outcome is
                        // reported as an error. In this method a result of 1 can only come from
                        // UpdateMst_Holiday's return value.
                        result = 9;
                        // Single quotes in the name and description are doubled for the SQL
                        // literal, and the N prefix keeps the name as Unicode. CompId is always 1,
                        // and By_User is the session uid.
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " INSERT INTO [Mst_Holiday]([HolidayName],[HolidayDate],[CompId],[Description],[IsAdjustment],[AdjustmentDate],[By_User],Empid)"
                    + " VALUES (N'" + txtholidayname.Text.Trim().Replace("'", "''") + "','" + strHolidayDt + "',1,'" + txtholidaydesc.Text.Replace("'", "''") + "'," + x + ",'" + strd + "'," + Convert.ToInt32(Session["uid"].ToString()) + ",'" + Empid
                    + "')");
                        result = 0;

                        // Sets attendance on the holiday date to status HLD, with Holiday_value 1
                        // and the absent, present and leave values 0, for every saved employee. It
                        // runs only if the insert above did not throw.
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Update  TRan_Attendance set Status='HLD',Holiday_value=1,absentvalue=0,presentvalue=0,leavevalue=0  WHere  DateOffice='" + strHolidayDt + "' And Empid in(" + Empid + ")");
                    }



                }

                catch (Exception Ex)
                {
                    // The catch registers its alert under key "vv" first. The later result == 9
                    // alert uses the same key and type, so it is treated as a duplicate and this
                    // message is the one rendered.
                    string msg = "<script> alert('Message: Please check your input')</script>";

                    this.Page.RegisterStartupScript("vv", msg);
                }


            }

            else
            {
                try
                {



                    result = 9;
                    // Updates the holiday through UpdateMst_Holiday, whose return value becomes
                    // result. The employee list is then written separately, and the same
                    // attendance update is applied.
                    result = TelreVo.BusinessObject.UpdateMst_Holiday(txtholidayname.Text, strHolidayDt, 1, txtholidaydesc.Text,
                                       chkadjust.Checked, strd, Convert.ToInt32(Session["uid"].ToString()), RowId);

                    Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Update dbo.Mst_Holiday Set Empid='" + Empid + "'  Where HolidayId=" + RowId + "");
                    Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Update  TRan_Attendance set Status='HLD',Holiday_value=1,absentvalue=0,presentvalue=0,leavevalue=0  WHere  DateOffice='" + strHolidayDt + "' And Empid in(" + Empid + ")");



                }



                catch (Exception Ex)
                {
                    string msg = "<script> alert('Message: Please check your input')</script>";

                    this.Page.RegisterStartupScript("vv", msg);
                }
            }


            // result 1 reports a duplicate record and result 9 a query error; both keep the user
            // on the page with focus on the name box. Any other value counts as success.
            if (result == 1)
            {

                s = "<script> alert('Message: This Record Alaready Exist')</script>";

                this.Page.RegisterStartupScript("vv", s);
                txtholidayname.Focus();
            }
            else if (result == 9)
            {


                s = "<script> alert('Message: Error In Executing Query')</script>";

                this.Page.RegisterStartupScript("vv", s);
                txtholidayname.Focus();
            }


            else
            {
                s = "<script> alert('Message: Your Record Successfully Saved')</script>";

                this.Page.RegisterStartupScript("vv", s);

                // After a successful save the user is redirected to HolidayList.aspx.
                Response.Redirect("HolidayList.aspx");

            }
        }
        catch (Exception Ex)
        {

        }


    }
    /// <summary>
    /// Turns dd/MM/yyyy into yyyy/MM/dd by position: characters 6-9 are the year, 3-4 the month and
    /// 0-1 the day. Parsing each part to int and formatting it with "0000"/"00" pads it; for
    /// example, a month part " 4" becomes "04". Text shorter than 10 characters, or with non-digits
    /// in those positions, throws.
    /// </summary>
    private static string ToSqlDate(string ddMMyyyy)
    {
        int year = int.Parse(ddMMyyyy.Substring(6, 4));
        int month = int.Parse(ddMMyyyy.Substring(3, 2));
        int day = int.Parse(ddMMyyyy.Substring(0, 2));
        return year.ToString("0000") + "/" + month.ToString("00") + "/" + day.ToString("00");
    }

    /// <summary>
    /// Leaves the page for Welcome.aspx without saving.
    /// </summary>
    protected void btnClose_Click(object sender, EventArgs e)
    {
        Response.Redirect("Welcome.aspx");
    }
    /// <summary>
    /// Departments are refreshed before employees because fillemployee reads the department list
    /// items to build qry3.
    /// </summary>
    protected void chkcompanylist_SelectedIndexChanged(object sender, EventArgs e)
    {

        Filldepartment();
        fillemployee();

    }

    /// <summary>
    /// With "few companies", it lists departments that have active employees in the ticked
    /// companies; qry1 has no leading "And" here because it follows "where". Otherwise the full
    /// department list from SelectMst_DepartmentList is bound. Errors in the first branch leave the
    /// list unchanged.
    /// </summary>
    private void Filldepartment()
    {
        if (FewCompany.Checked == true)
        {
            qry1 = "companyid in(";

            foreach (ListItem cmp in chkcompanylist.Items)
            {
                if (cmp.Selected)
                {
                    qry1 = qry1 + cmp.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
            try
            {

                System.Data.DataTable dtd = Database.ExecuteTextDataTable
                    (HttpContext.Current.Session["con"].ToString(),
                    "select Distinct e.deptid ,Dept_name  from  dbo.mst_employee e,dbo.Mst_department d  where  "
                    + qry1 + " and e.deptid=d.deptId and e.active=1");
                chkdepartmentlist.DataSource = dtd;
                chkdepartmentlist.DataTextField = dtd.Columns[1].ToString();
                chkdepartmentlist.DataValueField = dtd.Columns[0].ToString();
                chkdepartmentlist.DataBind();
            }
            catch (Exception Ex)
            {

            }

        }
        else
        {
            System.Data.DataTable dtd = TelreVo.BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = dtd;
            chkdepartmentlist.DataTextField = dtd.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dtd.Columns[0].ToString();
            chkdepartmentlist.DataBind();

        }
    }


    /// <summary>
    /// The adjustment date box is editable only while chkadjust is checked, which is also the only
    /// case where cmdShowReport_Click reads it.
    /// </summary>
    protected void chkadjust_CheckedChanged(object sender, EventArgs e)
    {
        if (chkadjust.Checked == true)
        {
            txtholiadjustdate.Enabled = true;
        }
        else if (chkadjust.Checked == false)
        {
            txtholiadjustdate.Enabled = false;

        }
        
    }

    /// <summary>
    /// Uses the same refresh order as a company change: departments first, then employees.
    /// </summary>
    protected void Allshift_CheckedChanged(object sender, EventArgs e)
    {
        Filldepartment();
        fillemployee();
        
    }

    protected void optAllemployee_CheckedChanged(object sender, EventArgs e)
    {

        fillemployee();
    }
    /// <summary>
    /// Rebuilds the company, branch and department fragments and rebinds the employee list without
    /// a designation filter. As in fillemployeeDesig, an "all" option still limits the results to
    /// the items currently listed.
    /// </summary>
    private void fillemployee()
    {

        qry1 = "";
        qry2 = "";
        qry3 = "";
       






        if (FewCompany.Checked == true)
        {
            qry1 = "And companyid in(";

            foreach (ListItem cmp in chkcompanylist.Items)
            {
                if (cmp.Selected)
                {
                    qry1 = qry1 + cmp.Value + ",";
                }

            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }
        else
        {
            qry1 = "And companyid in(";

            foreach (ListItem cmp in chkcompanylist.Items)
            {
                qry1 = qry1 + cmp.Value + ",";
            }

            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";

        }



        if (Allshift1.Checked == true)
        {

            qry2 = "and BranchID in(";

            foreach (ListItem shift in Chkshiftlist.Items)
            {
                if (shift.Selected)
                {
                    qry2 = qry2 + shift.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";

        }
        else
        {
            qry2 = "and BranchID in(";

            foreach (ListItem shift in Chkshiftlist.Items)
            {
                qry2 = qry2 + shift.Value + ",";

            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";

        }
        if (optfewDesignation.Checked == true)
        {


            qry3 = "and deptid in(";
            foreach (ListItem Dept in chkdepartmentlist.Items)
            {
                if (Dept.Selected)
                {
                    qry3 = qry3 + Dept.Value + ",";
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";

        }
        else
        {

            qry3 = "and deptid in(";
            foreach (ListItem Dept in chkdepartmentlist.Items)
            {
                qry3 =qry3+ Dept.Value + ",";
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";

        }

      
       


        // qry4 is left empty, so this query adds no designation condition.
        qry4 ="";

        try
        {
            string branchavalible = "";


            if (Session["Branch_per"] != null)
            {

                branchavalible = Session["Branch_per"].ToString();

                if (branchavalible.Length == 0)
                {
                    branchavalible = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";

            }
            // Uses the same query shape as fillemployeeDesig, with the permitted branches passed
            // as the @per parameter and split by dbo.SplitString.
            System.Data.DataTable dtU = Database.ExecuteTextDataTable
                (HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,cardno+' : ' +empname as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) "
                + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new System.Data.SqlClient.SqlParameter("@per", branchavalible));


            if (dtU.Rows.Count > 0)
            {
                chkemployeelist.DataSource= dtU;
                chkemployeelist.DataTextField = dtU.Columns[1].ToString();
                chkemployeelist.DataValueField = dtU.Columns[0].ToString();

                chkemployeelist.DataBind();
            }
            else
            {
                chkemployeelist.Items.Clear();
                chkemployeelist.DataBind();

            }
        }
        catch (Exception Ex)
        {

        }

    }
    /// <summary>
    /// Does nothing. Edited text is read only when the save button posts back.
    /// </summary>
    protected void txtholidate_TextChanged(object sender, EventArgs e)
    {

    }
    protected void txtholidayname_TextChanged(object sender, EventArgs e)
    {

    }
    protected void txtholidaydesc_TextChanged(object sender, EventArgs e)
    {

    }
    protected void txtholiadjustdate_TextChanged(object sender, EventArgs e)
    {

    }
    protected void Chkshiftlist_SelectedIndexChanged(object sender, EventArgs e)
    {

        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// Only employees need refreshing, since the department list itself is what changed.
    /// </summary>
    protected void chkdepartmentlist_SelectedIndexChanged(object sender, EventArgs e)
    {

        fillemployee();
    }
    /// <summary>
    /// This is the only path that applies the designation filter, through fillemployeeDesig.
    /// </summary>
    protected void ChkDesignationList_SelectedIndexChanged(object sender, EventArgs e)
    {

        fillemployeeDesig();
    }
    protected void chkemployeelist_SelectedIndexChanged(object sender, EventArgs e)
    {

    }



    /// <summary>
    /// This handler only enables the employee list; it never disables it. Disabling happens only on
    /// first load, when optAllemployee is checked.
    /// </summary>
    protected void optFewEmployee_CheckedChanged(object sender, EventArgs e)
    {
        if (optFewEmployee.Checked == true)
        {
            chkemployeelist.Enabled = true;
        }
    }

    /// <summary>
    /// When checked, it rebinds the branch list with every permitted branch, ordered by CompanyID.
    /// Convert.ToString turns a missing Branch_per into an empty string rather than throwing.
    /// Because of Select *, column 1 of Mst_Branch is used as the text and column 0 as the value.
    /// </summary>
    protected void SelectAllCommany_CheckedChanged(object sender, EventArgs e)
    {
        if (SelectAllCommany.Checked == true)
        {
            System.Data.DataTable dtU = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch where BranchId in(select Item from dbo.SplitString(@per, ',')) order by CompanyID", new System.Data.SqlClient.SqlParameter("@per", Convert.ToString(Session["Branch_per"])));
            Chkshiftlist.DataSource = dtU;
            Chkshiftlist.DataTextField = dtU.Columns[1].ToString();
            Chkshiftlist.DataValueField = dtU.Columns[0].ToString();

            Chkshiftlist.DataBind();
        }

    }
    protected void optfewdept_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void Allshift1_CheckedChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Writes today's date to the console in Gregorian and Persian form and changes nothing on the
    /// page. The Gregorian parts are not zero-padded while the Persian parts are, so month 3 prints
    /// as "3" in the first string and "03" in the second.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        System.Globalization.GregorianCalendar grg1 = new System.Globalization.GregorianCalendar();
        string strm = Convert.ToString(grg1.GetYear(DateTime.Now) + "/" + grg1.GetMonth(DateTime.Now) + "/" + grg1.GetDayOfMonth(DateTime.Now));
        Console.WriteLine(strm);
        Console.WriteLine("Gregorian date change to Persian date");

        System.Globalization.PersianCalendar prC = new System.Globalization.PersianCalendar();
        string strm1 = prC.GetYear(DateTime.Now).ToString("0000") + "/" + prC.GetMonth(DateTime.Now).ToString("00") + "/" + prC.GetDayOfMonth(DateTime.Now).ToString("00");

        Console.WriteLine(strm1);
    }

    /// <summary>
    /// The fourth filter fragment, shared like qry1 to qry3. It holds either the " empid=empid "
    /// placeholder, the designation condition, or nothing.
    /// </summary>
    public string qry4 = "";
}
