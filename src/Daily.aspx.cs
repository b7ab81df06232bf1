/*
 * Drives a daily attendance report page: it fills cascading filter lists (companies, branches,
 * departments, designations, shifts, employees), stores the chosen employees and report settings,
 * and then hands off to a report viewer page or streams a text export. Page_Load binds every list
 * once per first visit, and the change handlers rebuild the lists below the one that changed by
 * calling fillBranch, Filldepartment and fillemployee in that order. The qry1–qry4 fields carry
 * SQL filter fragments between the steps of each method. cmdShowReport_Click rebuilds those
 * fragments, fills temp_empid, and writes ReportName, rptfrdt and rpttodt into Session before it
 * redirects or opens a window. The page reads Session keys such as con, uid, language, Branch_per
 * and Company_per.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;

public partial class Daily : System.Web.UI.Page
{

    /// <summary>
    /// SQL filter fragments shared by the filter methods. Only qry4 gets an initializer; the others
    /// start null. Every method that reads them assigns them first, and a new page instance is
    /// created for each request, so nothing carries over between postbacks.
    /// </summary>
    public string qry1, qry2, qry3, qry4 = "";
    /// <summary>
    /// Returns the Base64 text of the UTF-8 bytes of the input. Decryptdata reverses it, and
    /// checklic uses the pair for the values it stores in config.
    /// </summary>
    private string Encryptdata(string password)
    {
        string strmsg = string.Empty;
        byte[] encode = new byte[password.Length];
        encode = System.Text.Encoding.UTF8.GetBytes(password);
        strmsg = Convert.ToBase64String(encode);
        return strmsg;
    }

    /// <summary>
    /// Reverses Encryptdata: it Base64-decodes the text and turns the bytes back into a string with
    /// a UTF-8 decoder. Input that is not valid Base64 makes Convert.FromBase64String throw, and
    /// callers must catch that.
    /// </summary>
    private string Decryptdata(string encryptpwd)
    {
        string decryptpwd = string.Empty;
        UTF8Encoding encodepwd = new UTF8Encoding();
        Decoder Decode = encodepwd.GetDecoder();
        byte[] todecode_byte = Convert.FromBase64String(encryptpwd);
        int charCount = Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);
        char[] decoded_char = new char[charCount];
        Decode.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
        decryptpwd = new String(decoded_char);
        return decryptpwd;
    }
    /// <summary>
    /// Accepts only two-digit day, two-digit month and four-digit year separated by slashes,
    /// checked against the invariant culture. Callers test this before they slice txtdate.Text with
    /// Substring(0,2), (3,2), (6,4) and (8,2), so those calls stay within a ten-character string.
    /// </summary>
    private static bool IsValidReportDate(string text)
    {
        DateTime parsed;
        return DateTime.TryParseExact(text, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed);
    }
    /// <summary>
    /// Doubles each single quote so a value can sit inside a quoted SQL literal. For example, O'N
    /// becomes O''N, and null becomes an empty string.
    /// </summary>
    private static string SqlText(string value)
    {
        return (value ?? string.Empty).Replace("'", "''");
    }
    /// <summary>
    /// Reads the newest config row, stores the decoded Totalemployee value in Session["users"], and
    /// sends the user to welcome.aspx once more than 365 days have passed since the decoded FDate.
    /// With no config row it goes to Licence.aspx. Any exception, such as a null session connection
    /// or a value that will not parse, is swallowed and the page carries on.
    /// </summary>
    private void checklic()
    {
        try
        {
            try
            {
                // The ALTER and the UPDATE share one try block. When the column already exists the
                // ALTER throws, so the UPDATE that stores the Base64 text of "500" runs only on
                // the call that first adds the column.
                Database.ExecuteText(Session["con"].ToString(), "Alter table  config Add    Totalemployee varchar(200)");
                Database.ExecuteText(Session["con"].ToString(), "update dbo.Config  set  Totalemployee='" + Encryptdata("500") + "'");
            }
            catch (Exception ex)
            { }
            // The newest row is the one with the highest Id. Earlier rows are ignored.
            DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), "select  * from  config  where ID=(select MAX(Id) from config)");
            if (dt.Rows.Count > 0)
            {
                // Totalemployee is stored Base64-encoded and is decoded and trimmed here before it
                // goes into session.
                Session["users"] = Decryptdata(dt.Rows[0]["Totalemployee"].ToString()).Trim();
                // FDate is also stored Base64-encoded, and DateTime.Parse reads it in the current
                // culture.
                DateTime FromDate = DateTime.Parse(Decryptdata(dt.Rows[0]["FDate"].ToString()));
                DateTime Val2 = DateTime.Now;
                int totl_days = Val2.Subtract(FromDate).Days;
                // Subtract(...).Days counts whole days only, so 365 days and some hours still
                // passes and the redirect starts at day 366.
                if (totl_days > 365)
                {
                    Response.Redirect("welcome.aspx");
                }

            }
            else
            {
                // An empty config table counts as having no licence record.
                Response.Redirect("Licence.aspx");
            }
        }
        catch (Exception ex)
        { }
    }
    /// <summary>
    /// Runs its setup only on the first GET. Postbacks rely on view state to keep the bound lists
    /// and their selections.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
       
        Page.Title = "Report-> Daily Report";
        // Tells browsers and proxies not to cache the page, so returning to it requests fresh
        // data.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            // Database.menutype decides the layout: "H" gives the full-width container class and
            // any other value the fixed-width one.
            if (Database.menutype == "H")
                daily12.Attributes.Add("class", "container-fluid");
            else
                daily12.Attributes.Add("class", "container");
            if (Session["language"] != null)
            {
                string StrLanguage = Session["language"].ToString().Trim();
                // The label file is App_Data/<language>.xml. Its Daily table must have at least
                // one row and a column named after each label key, otherwise the indexer throws
                // and Page_Load stops.
                XmlTextReader xmlreader = new XmlTextReader(Server.MapPath("~/App_Data/" + StrLanguage + ".xml"));
                DataSet ds = new DataSet();
                ds.ReadXml(xmlreader);
                xmlreader.Close();

                // A file with no tables leaves the markup's default captions in place.
                if (ds.Tables.Count != 0)
                {
                    lblDailyReport.Text = ds.Tables["Daily"].Rows[0]["lblDailyReport"].ToString();
                    lblReportDate.Text = ds.Tables["Daily"].Rows[0]["lblReportDate"].ToString();
                    chknewwindow.Text = ds.Tables["Daily"].Rows[0]["chknewwindow"].ToString();
                    lblSearchByEmployeeName.Text = ds.Tables["Daily"].Rows[0]["lblSearchByEmployeeName"].ToString();
                    lblSelectionBy.Text = ds.Tables["Daily"].Rows[0]["lblSelectionBy"].ToString();
                    lblCompanySelectAllDeSelectAll.Text = ds.Tables["Daily"].Rows[0]["lblcompanySelectAllDeSelectAll"].ToString();
                    lblBranchSelectAllDeSelectAll.Text = ds.Tables["Daily"].Rows[0]["lblbranchSelectAllDeSelectAll"].ToString();
                    lblDepartmentSelectAllDeSelectAll.Text = ds.Tables["Daily"].Rows[0]["lbldeptSelectAllDeSelectAll"].ToString();
                    lblDesignationSelectAllDeSelectAll.Text = ds.Tables["Daily"].Rows[0]["lblDesignationSelectAllDeSelectAll"].ToString();
                    lblEmployeeSelectAllDeSelectAll.Text = ds.Tables["Daily"].Rows[0]["lblemployeeSelectAllDeSelectAll"].ToString();
                    lblshiftSelectAllDeSelectAll.Text = ds.Tables["Daily"].Rows[0]["lblshiftSelectAllDeSelectAll"].ToString();
                    lblAllShift.Text = ds.Tables["Daily"].Rows[0]["lblAllShift"].ToString();
                    lblFewShift.Text = ds.Tables["Daily"].Rows[0]["lblFewShift"].ToString();
                    lblAllCompany.Text = ds.Tables["Daily"].Rows[0]["lblAllCompany"].ToString();
                    lblFewCompany.Text = ds.Tables["Daily"].Rows[0]["lblFewCompany"].ToString();
                    lblAllBranch.Text = ds.Tables["Daily"].Rows[0]["lblAllBranch"].ToString();
                    lblFewBranch.Text = ds.Tables["Daily"].Rows[0]["lblFewBranch"].ToString();
                    lblAllDepartment.Text = ds.Tables["Daily"].Rows[0]["lblAllDepartment"].ToString();
                    lblFewDepartment.Text = ds.Tables["Daily"].Rows[0]["lblFewDepartment"].ToString();
                    lblAllDesignation.Text = ds.Tables["Daily"].Rows[0]["lblAllDesignation"].ToString();
                    lblFewDesignation.Text = ds.Tables["Daily"].Rows[0]["lblFewDesignation"].ToString();
                    lblAllemployee.Text = ds.Tables["Daily"].Rows[0]["lblAllemployee"].ToString();
                    lblFewEmployee.Text = ds.Tables["Daily"].Rows[0]["lblFewEmployee"].ToString();
                    lblSelectReport.Text = ds.Tables["Daily"].Rows[0]["lblSelectReport"].ToString();
                    lblPerformence.Text = ds.Tables["Daily"].Rows[0]["lblPerformence"].ToString();
                    lblAttendence.Text = ds.Tables["Daily"].Rows[0]["lblAttendence"].ToString();
                    lblAbsent.Text = ds.Tables["Daily"].Rows[0]["lblAbsent"].ToString();
                    lblPresent.Text = ds.Tables["Daily"].Rows[0]["lblPresent"].ToString();
                    lblMissingPunch.Text = ds.Tables["Daily"].Rows[0]["lblMissingPunch"].ToString();
                    lblDailyPunchingReport.Text = ds.Tables["Daily"].Rows[0]["lblDailyPunchingReport"].ToString();
                  
                    lblManualPunch.Text = ds.Tables["Daily"].Rows[0]["lblManualPunch"].ToString();
                    lblDepartmentSummary.Text = ds.Tables["Daily"].Rows[0]["lblDepartmentSummary"].ToString();
                    lblOutDutyReport.Text = ds.Tables["Daily"].Rows[0]["lblOutDutyReport"].ToString();
                    lblLateArrival.Text = ds.Tables["Daily"].Rows[0]["lblLateArrival"].ToString();
                    lblEarlyDeparture.Text = ds.Tables["Daily"].Rows[0]["lblEarlyDeparture"].ToString();
                    lblAllInOutReport.Text = ds.Tables["Daily"].Rows[0]["lblAllInOutReport"].ToString();
                    lblPerformanceWithLeave.Text = ds.Tables["Daily"].Rows[0]["lblPerformanceWithLeave"].ToString();
                    lblNytShiftReportWithDate.Text = ds.Tables["Daily"].Rows[0]["lblNytShiftReportWithDate"].ToString();
                    lblEmpWiseSummary.Text = ds.Tables["Daily"].Rows[0]["lblEmpWiseSummary"].ToString();
                    lblDDDFormat.Text = ds.Tables["Daily"].Rows[0]["lblDDDFormat"].ToString();
                    cmdShowReport.Text = ds.Tables["Daily"].Rows[0]["cmdShowReport"].ToString();
                    btnClose.Text = ds.Tables["Daily"].Rows[0]["btnClose"].ToString();


                }
            }

            // For Persian the plain date box is hidden and Panel6 is shown. cmdShowReport_Click
            // later converts txtdate1 from that panel back into txtdate.
            if (Convert.ToString(Session["language"]) == "Persian")
            {
                txtdate.Visible = false;
                Panel6.Visible = true;
            }
            // CheckRights runs before the uid check below. With no uid in session its ToString
            // throws inside its try, access is treated as not granted, and the user lands on
            // welcome.aspx rather than Default.aspx.
            CheckRights();
             // Defaults the report date to today in the same dd/MM/yyyy shape that
             // IsValidReportDate expects.
             txtdate.Text =DateTime.Now.ToString("dd/MM/yyyy");
            if (Session["uid"] == null)
            {
                
                Response.Redirect("Default.aspx");
                return;
            }
            // Machine numbers fill DropDownList1, which only the DDD export reads.
            DataTable dtt2 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select MachineNo from dbo.mst_machineType1 ");
            DropDownList1.DataSource = dtt2;
            DropDownList1.DataTextField = "MachineNo";
            DropDownList1.DataBind();
          
            DataTable dt;
           string  Comid = "";
            // Session["Company_per"] holds a comma-separated list of company IDs that is placed
            // straight into the IN list. When it is empty the company list stays unbound.
            if (Session["Company_per"].ToString().Length >0)
            {
                Comid = Session["Company_per"].ToString();
                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct CompanyId,Companyname from dbo.Mst_Company where   CompanyId in(" + Comid + ")  order By CompanyId ");
                chkcompanylist.DataSource = dt;
                chkcompanylist.DataTextField = dt.Columns[1].ToString();
                chkcompanylist.DataValueField = dt.Columns[0].ToString();
                chkcompanylist.DataBind();
            }
            string Branchid = "";
            // When Branch_per is missing or empty it falls back to "0", so the IN lists read in(0)
            // instead of the empty in().
            if (Session["Branch_per"] != null)
            {
                Branchid = Session["Branch_per"].ToString();
                if (Branchid.Length == 0)
                { Branchid = "0"; }
            }
            else { Session["Branch_per"] = "0"; Branchid = "0"; }

            // Chkshiftlist is bound to branches, not shifts: BranchId is the value and Branch_name
            // the text.
            string StrQry = "Select  BranchId,Branch_name from   dbo.Mst_Branch where BranchId in(" + Branchid + ") Order By  Branch_Name ";
            dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), StrQry);
            Chkshiftlist.DataSource = dt;
            Chkshiftlist.DataTextField = dt.Columns[1].ToString();
            Chkshiftlist.DataValueField = dt.Columns[0].ToString();
            Chkshiftlist.DataBind();

            // Lists only the departments that have at least one employee in the permitted
            // branches. Column 0 is used as the value and column 1 as the text, so the table's
            // column order matters.
            dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_Department  where Deptid in(Select Distinct DeptID  from dbo.mst_employee Where  BranchId in(" + Branchid + ")) order by dept_name");
            chkdepartmentlist.DataSource = dt;
            chkdepartmentlist.DataTextField = dt.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dt.Columns[0].ToString();
            chkdepartmentlist.DataBind();
            // Designations are not limited by branch. Every row of mst_designation is offered.
            dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_designation  Order by  Desig_name");
            ChkDesignationList.DataSource = dt;
            ChkDesignationList.DataTextField = dt.Columns[1].ToString();
            ChkDesignationList.DataValueField = dt.Columns[0].ToString();
            ChkDesignationList.DataBind();
            // The shift list starts with a synthetic entry whose value is OFF and whose text is
            // WEEK OFF, followed by each ShiftCode used as both value and text.
            dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " Select 'OFF' as id, 'WEEK OFF' as ShiftCode union all select ShiftCode as id,ShiftCode  from  mst_shift  order by ShiftCode ");
            CheckBoxList1.DataSource = dt;
            CheckBoxList1.DataTextField = dt.Columns[1].ToString();
            CheckBoxList1.DataValueField = dt.Columns[0].ToString();
            CheckBoxList1.DataBind();
            qry1 = "";
            qry2 = "";
            qry3 = "";
            // The employee list can be edited only in "few employees" mode. In "all employees"
            // mode it stays disabled.
            if (optFewEmployee.Checked == true)
            {
                chkemployeelist.Enabled = true;               
            }
            if (optAllemployee.Checked == true)
            {
                chkemployeelist.Enabled = false;
            }
            // When only some companies are chosen, builds a company IN fragment from the selected
            // items. On first load this fragment has no leading "and", because the employee query
            // below supplies one.
            if (FewCompany.Checked == true)
            {
                qry1 = "companyid in(";               
                foreach (ListItem lst in chkcompanylist.Items)
                {
                    if (lst.Selected == true)
                    {
                        qry1 = qry1 + lst.Value + ",";
                    }
                }
                // Drops the trailing comma. If nothing was selected it closes the list with NULL
                // instead. Selecting 3 and 7 gives companyid in(3,7), and selecting nothing gives
                // companyid in(NULL), which matches no rows.
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ")";
            }
            else
            {
                qry1 = "";
            }
            // Allshift1 switches on branch filtering from the selected Chkshiftlist items.
            if (Allshift1.Checked == true)
            {
                qry2 = "and BranchID in(";               
                foreach (ListItem lst1 in Chkshiftlist.Items)
                {
                    if (lst1.Selected == true)                    
                    {
                        qry2 = qry2 + lst1.Value + ",";
                    }
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ")";
            }
            else
            {
                qry2 = "";
            }
            // optfewDesignation filters by the selected departments in chkdepartmentlist, not by
            // designation.
            if (optfewDesignation.Checked == true)
            {
                qry3 = "and deptid in(";                
                foreach (ListItem lst in chkdepartmentlist.Items)
                {
                    if (lst.Selected == true)
                        qry3 = qry3 + lst.Value + ",";
                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ")";
            }
            else
            {
                qry3 = "";
            }
           qry4="";
           // When no filter applies, qry4 supplies an always-true condition, so the "and" placed
           // before the fragments in the employee query still has something to join.
           if (qry1.Length == 0 && qry2.Length == 0 && qry3.Length == 0)
            {
                qry4 = " empid=empid ";
            }

            {
                try
                {
                    if (Session["Branch_per"] != null)
                    {
                        Branchid = Session["Branch_per"].ToString();
                        if (Branchid.Length == 0)
                        { Branchid = "0"; }
                    }
                    else { Session["Branch_per"] = "0"; }

                    // Builds the initial employee list: active employees with ReginDate shorter
                    // than one character in the permitted branches, plus the fragments. The text
                    // shows the lowercased name with the code in brackets, for example Empname
                    // "asha" and code "E1" give asha(E1). A failure leaves the list empty.
                    dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select empid,LOWER(empname) +'('+Empcode +')'   as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<1 and branchid in(" + Branchid + ") and " + qry1 + qry2 + qry3 + qry4 + " Order By Empname");
                    chkemployeelist.DataSource = dt;
                    chkemployeelist.DataTextField = dt.Columns[1].ToString();
                    chkemployeelist.DataValueField = dt.Columns[0].ToString();
                    chkemployeelist.DataBind();
                }
                catch (Exception ex)
                { }
            }
        }

    }
    /// <summary>
    /// Rebuilds All_In_Out_Table from raw machine punches for every card whose employee is in
    /// Temp_EmpId. The day comes from txtdate.Text, not from the fdate and tdate arguments.
    /// </summary>
    private void FillDataInAllIn_OutTable(string fdate, string tdate)
    {
        // Empties the table first, so it holds only this run's rows.
        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "truncate Table  All_In_Out_Table");
        // Turns the chosen employee IDs in Temp_EmpId into card numbers, because punches are keyed
        // by CardNo.
        DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select  CardNo from  dbo.mst_employee     where Empid in(select Empid from dbo.Temp_EmpId)");
        for (int i = 0; i <= dt1.Rows.Count - 1; i++)
        {
            DataTable dt2;
            // Style 103 formats PunchDateTime as dd/mm/yyyy, so the @Date parameter must match
            // txtdate's dd/MM/yyyy text exactly. Rows are ordered by time so that consecutive rows
            // can be paired.
            string ss = "Select *  from   dbo.Tran_MachineRawPunch Where  CardNo='" + dt1.Rows[i]["CardNo"].ToString() + "' And   convert(char(10),PunchDateTime,103)=@Date Order By PunchDateTime ";
            dt2 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),ss, new System.Data.SqlClient.SqlParameter("@Date", txtdate.Text));
            try
            {
                if (dt2.Rows.Count > 0)
                {
                    int srno = 1;
                    int a = dt2.Rows.Count;
                    // Exactly two punches become one row with the first punch as office date and
                    // in-time and the second as out-time.
                    if (a == 2)
                    {
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Insert into dbo.All_In_Out_Table(srno,Cardno,OfficeDate,intime,OutTime) Values(" + srno + ",'" + dt1.Rows[i]["CardNo"].ToString() + "','" + dt2.Rows[0]["PunchDateTime"].ToString() + "','" + dt2.Rows[0]["PunchDateTime"].ToString() + "','" + dt2.Rows[1]["PunchDateTime"].ToString() + "')");
                    }
                    // With an odd count the last punch is set aside so the pairing loop sees an
                    // even number. For example, five punches give a = 4, so the loop runs for j =
                    // 1 and 2.
                    int m = a % 2;
                    if (m == 1) { a = a - 1; }
                    int j = 0;
                    // Each pass writes the row at j as office date and the rows at j+1 and j+2 as
                    // in-time and out-time, with srno counting the rows inserted for this card.
                    for (j = 1; j <= a / 2; j++)
                    {
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Insert into dbo.All_In_Out_Table(srno,Cardno,OfficeDate,intime,OutTime) Values(" + srno + ",'" + dt1.Rows[i]["CardNo"].ToString() + "','" + dt2.Rows[j]["PunchDateTime"].ToString() + "','" + dt2.Rows[j + 1]["PunchDateTime"].ToString() + "','" + dt2.Rows[j + 2]["PunchDateTime"].ToString() + "')");
                        srno = srno + 1;
                    }
                    // With an odd count, one more row is written that has an in-time and no
                    // out-time.
                    if (m == 1)
                    {
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Insert into dbo.All_In_Out_Table(srno,Cardno,OfficeDate,intime) Values(" + srno + ",'" + dt1.Rows[i]["CardNo"].ToString() + "','" + dt2.Rows[j + 1]["PunchDateTime"].ToString() + "','" + dt2.Rows[j + 2]["PunchDateTime"].ToString() + "')");
                    }
                   
                }
            }
            catch (Exception ex)
            { }
            // Runs the stored procedure once for each card, after that card's inserts, including
            // when they failed.
            Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Exec  Update_All_In_Out_Table");
        }

    }
    /// <summary>
    /// Applies each "select all" option to its list by marking every item selected. RadioButton1
    /// controls the designation list, and AllDesignation controls the department list.
    /// </summary>
    private void checkall()
    {
        if (SelectAllCommany.Checked == true)
        {
            foreach (ListItem lst0 in chkcompanylist.Items)
            {
                lst0.Selected = true;
            }
        }
        if (Allshift.Checked == true)
        {
            foreach (ListItem lst1 in Chkshiftlist.Items)
            {
                lst1.Selected = true;
            }
        }
        if (AllDesignation.Checked == true)
        {
            foreach (ListItem lst2 in chkdepartmentlist.Items)
            {
                lst2.Selected = true;
            }
        }
        if (RadioButton1.Checked == true)
        {
            foreach (ListItem lst3 in ChkDesignationList.Items)
            {
                lst3.Selected = true;
            }
        }
        if (optAllemployee.Checked == true)
        {
            foreach (ListItem lst4 in chkemployeelist.Items)
            {
                lst4.Selected = true;
            }
        }
    }
    /// <summary>
    /// Lets the user stay only when right 42 appears in their comma-separated rights list.
    /// Otherwise, or on any exception while reading the rights, it redirects to welcome.aspx.
    /// </summary>
    private void CheckRights()
    {
        DataTable dt_user;
        string Str_User_RigthId = "";
        bool Rights_Given = false;
        try
        {
            // Ordinary users read their rights from the per column of their Mst_user row. A
            // missing row makes Rows[0] throw, which counts as no rights.
            if (Session["uid"].ToString() != "emp")
            {
                dt_user = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
                Str_User_RigthId = dt_user.Rows[0]["per"].ToString();
            }
            else
            {
                // The literal "emp" uid gets a fixed rights list instead of a database lookup.
                Str_User_RigthId = "21,42,43,52,27";
            }
            string s = "";
            // The right this page requires.
            int com_id = 42;
            // Digits build up in s until a comma, and then s is compared with 42. Only tokens
            // followed by a comma are compared: for "21,42,43,52,27" the tokens 21, 42, 43 and 52
            // are checked and 27 is not. A non-numeric token makes Convert.ToInt32 throw, and the
            // catch leaves the result false.
            foreach (char ch in Str_User_RigthId)
            {
                if (ch.ToString() == ",")
                {
                    if (com_id == Convert.ToInt32(s))
                    {
                        Rights_Given = true;
                    }
                    s = "";

                }
                else
                {
                    s = s + ch.ToString().Trim();
                }
            }
        }
        catch (Exception ex)
        { }
        // The redirect sits outside the try, so any failure above still ends in a redirect.
        if (Rights_Given == false)
        {
            Response.Redirect("welcome.aspx");
        }
    }
    /// <summary>
    /// Rebuilds the employee list after the designation selection changes. It filters by company,
    /// branch, department and designation, and does not apply the shift filter. For each level,
    /// "few" mode uses the selected items and the other mode uses every item currently listed, so
    /// the filter is always limited to what the lists show.
    /// </summary>
    private void fillemployeeDesig()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";
        qry4 = "";
        // Unlike Page_Load, these fragments start with "And", because the query already ends with
        // a complete condition.
        if (FewCompany.Checked == true)
        {
            qry1 = " And companyid in(";
            foreach (ListItem lst in chkcompanylist.Items)
            {
                if (lst.Selected == true)
                {
                    qry1 = qry1 + lst.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }
        else
        {
            qry1 = " And companyid in(";
            foreach (ListItem lst in chkcompanylist.Items)
            {
                qry1 = qry1 + lst.Value + ",";
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }
        // In the all-branches mode every listed branch ID goes in, so the result stays within the
        // branches the user was shown.
        if (Allshift1.Checked == true)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem lst1 in Chkshiftlist.Items)
            {
                if (lst1.Selected == true)
                {
                    qry2 = qry2 + lst1.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem lst1 in Chkshiftlist.Items)
            {
                qry2 = qry2 + lst1.Value + ",";
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }
        // In the other mode every listed department is used, so an empty department list gives
        // deptid in(NULL) and no employees.
        if (optfewDesignation.Checked == true)
        {
            qry3 = "and deptid in(";

            foreach (ListItem lst in chkdepartmentlist.Items)
            {
                if (lst.Selected == true)
                {
                    qry3 = qry3 + lst.Value + ",";
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        }
        else
        {
            qry3 = "and deptid in(";

            foreach (ListItem lst in chkdepartmentlist.Items)
            {
                qry3 = qry3 + lst.Value + ",";
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        }
        // optFewEmployee0 decides whether only the selected designations or every listed
        // designation goes into the filter.
        if (optFewEmployee0.Checked == true)
        {
            qry4 = "and DesigID in(";

            foreach (ListItem lst in ChkDesignationList.Items)
            {
                if (lst.Selected == true)
                {
                    qry4 = qry4 + lst.Value + ",";
                }
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ")";
        }
        else
        {
            qry4 = "and DesigID in(";

            foreach (ListItem lst in ChkDesignationList.Items)
            {
                qry4 = qry4 + lst.Value + ",";
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ")";
        }

        {
            {
                string Branchid = "";
                try
                {
                    Branchid = "";
                    // Same fallback to "0" as in Page_Load, so SplitString always gets at least
                    // one value.
                    if (Session["Branch_per"] != null)
                    {
                        Branchid = Session["Branch_per"].ToString();
                        if (Branchid.Length == 0)
                        { Branchid = "0"; }
                    }
                    else { Session["Branch_per"] = "0"; }

                    DataTable dt0;
                    // The permitted branch list is passed as the @per parameter and split on
                    // commas by dbo.SplitString. Unlike Page_Load, employees with a ReginDate
                    // shorter than eight characters are kept.
                    dt0 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,LOWER(empname) +'('+Empcode +')' as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new System.Data.SqlClient.SqlParameter("@per", Branchid));
                        
                    // When nothing matches, the old items are cleared so no stale employees remain
                    // selectable.
                    if (dt0.Rows.Count > 0)
                    {
                        chkemployeelist.DataSource = dt0;
                        chkemployeelist.DataTextField = dt0.Columns[1].ToString();
                        chkemployeelist.DataValueField = dt0.Columns[0].ToString();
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
        }
    }
    /// <summary>
    /// Rebuilds the employee list from the company, branch and department lists and, unless
    /// RadioButton2 is checked, from the shifts employees attended on the report date. The
    /// fragments are built the same way as in fillemployeeDesig, minus the designation part.
    /// </summary>
    private void fillemployee()
    {
        #region ======Filter Employee
        qry1 = "";
        qry2 = "";
        qry3 = "";
        // An unselected company list in "few" mode yields companyid in(NULL), which leaves the
        // employee list empty.
        if (FewCompany.Checked == true)
        {
            qry1 = "And companyid in(";
            
            foreach (ListItem lst in chkcompanylist.Items)
            {
                if (lst.Selected == true)
                {
                    qry1 = qry1 + lst.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }
        else
        {
            qry1 = "And companyid in(";

            foreach (ListItem lst in chkcompanylist.Items)
            {
                qry1 = qry1 + lst.Value + ",";
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }
        if (Allshift1.Checked == true)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem lst in Chkshiftlist.Items)
            {
                if (lst.Selected == true)
                {
                    qry2 = qry2 + lst.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem lst in Chkshiftlist.Items)
            {
                qry2 = qry2 + lst.Value + ",";
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }
        if (optfewDesignation.Checked == true)
        {
            qry3 = "and deptid in(";

            foreach (ListItem lst in chkdepartmentlist.Items)
            {
                if (lst.Selected == true)
                {
                    qry3 = qry3 + lst.Value + ",";
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        }
        else
        {
            qry3 = "and deptid in(";

            foreach (ListItem lst in chkdepartmentlist.Items)
            {
                qry3 = qry3 + lst.Value + ",";
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        } 
        #endregion
        // This method does not filter by designation, so qry4 adds nothing.
        qry4 = "";
        {
            {
                {
                    {
                        string Branchid = "";
                        try
                        {
                            Branchid = "";
                            if (Session["Branch_per"] != null)
                            {
                                Branchid = Session["Branch_per"].ToString();
                                if (Branchid.Length == 0)
                                { Branchid = "0"; }
                            }
                            else { Session["Branch_per"] = "0"; }

                            DataTable dt;
                            dt = null;
                            // RadioButton2 turns off the shift filter, so the list depends only on
                            // company, branch and department.
                            if (RadioButton2.Checked == true)
                            {
                                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,LOWER(empname) +'('+Empcode +')'  as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new System.Data.SqlClient.SqlParameter("@per", Branchid));
                            }
                            else
                            {
                                // Without a valid report date the shift filter cannot be built, so
                                // the method returns and leaves the employee list unchanged.
                                if (!IsValidReportDate(txtdate.Text))
                                {
                                    return;
                                }
                                // Reorders dd/MM/yyyy into MM/dd/yyyy to match SQL Server convert
                                // style 101 used in the subquery.
                                string Day1 = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);

                                string shiftlist;
                                // Subquery for the employees whose attendance row on that day has
                                // one of the selected shift codes, including the OFF entry.
                                shiftlist = "Select empid from  tran_attendance  where convert(char(10),dateoffice,101)='" + Day1 + "' and  shiftattended in(";

                                foreach (ListItem lst in CheckBoxList1.Items)
                                {
                                    if (lst.Selected == true)
                                    {
                                        // Shift codes are quoted string values, so each one goes
                                        // through SqlText before it is placed in quotes.
                                        shiftlist = shiftlist + "'" + SqlText(lst.Value) + "',";
                                    }
                                }
                                shiftlist = shiftlist.EndsWith(",") ? shiftlist.Remove(shiftlist.Length - 1) : shiftlist + "NULL";
                                shiftlist = shiftlist + ")";
                                // Combines the filter fragments, the shift subquery and the
                                // branch-permission split into one query. A selection with no
                                // shift chosen gives shiftattended in(NULL) and an empty list.
                                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,LOWER(empname) +'('+Empcode +')'  as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   " + qry1 + qry2 + qry3 + qry4 + " and empid in(" + shiftlist + ") and branchid in (select Item from dbo.SplitString(@per, ',')) Order By Empname", new System.Data.SqlClient.SqlParameter("@per", Branchid));
                            }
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
                        }
                        catch (Exception ex)
                        { }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Called after a company change. In "few companies" mode it reloads the branch list from the
    /// selected companies, where an empty selection gives CompanyID in(NULL) and no branches. In
    /// the other mode it leaves the branches alone and reloads the department list from the
    /// business object.
    /// </summary>
    private void fillBranch()
    {
        if (FewCompany.Checked == true)
        {
            qry1 = "CompanyID in(";
            foreach (ListItem lst in chkcompanylist.Items)
            {
                if (lst.Selected == true)
                {
                    qry1 = qry1 + lst.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
            try
            {
                // Mst_Branch must keep the ID in column 0 and the name in column 1, because
                // binding uses those positions.
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch Where  (" + qry1 + ") order by Branch_Name");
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
            // The department list returned by the business object is also bound by position: ID in
            // column 0, name in column 1.
            DataTable dtct = TelreVo.BusinessObject.SelectMst_DepartmentList();

            chkdepartmentlist.DataSource = dtct;
            chkdepartmentlist.DataTextField = dtct.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dtct.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }
      
    }
    /// <summary>
    /// Called after a branch change. With branch filtering on it lists the departments that have
    /// employees in the selected branches. Otherwise it lists every department from the business
    /// object.
    /// </summary>
    private void Filldepartment()
    {
        string BranchIdstr = "";
        if (Allshift1.Checked == true)
        {
            qry1 = "BranchID in(";
            foreach (ListItem lst in Chkshiftlist.Items)
            {
                if (lst.Selected == true)
                {
                    BranchIdstr = BranchIdstr + lst.Value + ",";
                }
            }
            // Removes the trailing comma and appends a ")" that closes BranchId in(. The ")"
            // written in the query text then closes the outer DeptId in(, so branches 1 and 2 give
            // in (1,2)) order BY.
            if (BranchIdstr.Length > 1)
            {
                BranchIdstr = BranchIdstr.Remove(BranchIdstr.Length - 1);
                BranchIdstr = BranchIdstr + ")";
            }
            try
            {
                // Exceptions leave the department list as it was.
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Department Where DeptId in(Select DeptId  from Mst_Employee  WHere BranchId in (" + BranchIdstr + ") order BY Dept_name");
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
            // With branch filtering off, every department is offered whatever branches are listed.
            DataTable dtct = TelreVo.BusinessObject.SelectMst_DepartmentList();

            chkdepartmentlist.DataSource = dtct;
            chkdepartmentlist.DataTextField = dtct.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dtct.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }
    }
    
    /// <summary>
    /// Validates the date, makes sure the support index and name columns exist, fills temp_empid
    /// with the chosen employees, records the report choice in Session, and then opens the viewer
    /// page for the session language. The DDD option instead writes a downloadable text file and
    /// ends the response. Any unexpected exception is swallowed and the page stays as it was.
    /// </summary>
    protected void cmdShowReport_Click(object sender, EventArgs e)
    {
        try
        {
            Session["pagename"] = "Daily.aspx";
            string Empid = "";
            try
            {
                // For Persian, txtdate1 is split at fixed positions (four characters, then two at
                // index 5, then two at index 8), and Database.getEnglishDate turns the parts into
                // a dd/MM/yyyy string in txtdate.
                if (Convert.ToString(Session["language"]) == "Persian")
                {
                   txtdate.Text = Database.getEnglishDate(txtdate1.Text.Substring(0, 4), txtdate1.Text.Substring(5, 2), txtdate1.Text.Substring(8, 2), "dd/MM/yyyy");
                    
                }
            }
            catch (Exception ex)
            {
                // Any failure in that conversion, such as a date text that is too short, shows a
                // browser alert and stops the click.
                string csname2 = "vv";
                String cstext2 = "<script> alert('Message: Please select Date')</script>";
                this.Page.RegisterStartupScript(csname2, cstext2);
                return;


            }
            // An invalid date ends the click without a message. All the Substring calls below
            // depend on this check.
            if (!IsValidReportDate(txtdate.Text))
            {
                return;
            }
            string fromdt = "";
            string todt = "";
            int Day = Convert.ToInt32(txtdate.Text.Substring(0, 2));
            Day++;

            try
            {
                // Creates a unique index on Tran_Attendance (EmpId, DateOFFICE) on the
                // _WF_APPLICATION connection. When the index already exists the statement throws,
                // and the empty catch lets the click continue.
                Database.ExecuteText(Database._WF_APPLICATION,"CREATE UNIQUE NONCLUSTERED INDEX [index_name12] ON [dbo].[Tran_Attendance] ([EmpId] ASC, [DateOFFICE] ASC )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ");

            }
            catch(Exception ex)
            { }
            try
            {
                // Adds the denormalized name columns. After the first success the ALTER throws
                // because the columns exist, and the catch ignores it.
                string QRY = "alter table mst_employee add  Branch_Names  nvarchar(255),CompanyNames  nvarchar(255),Dept_Names  nvarchar(255),Desig_Names  nvarchar(255)";
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), QRY);
            }
            catch(Exception ex)
            {}
            try
            {
                // Copies the department, designation, company and branch names onto each employee
                // row through inner joins, so employees without a match keep their previous value.
                // If one update fails, the ones after it are skipped.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Update   Mst_employee  set       Dept_Names = dept.Dept_Name  from Mst_employee emp  INNER JOIN  Mst_department dept on emp.deptid=dept.deptid ");
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Update   Mst_employee  set       desig_names = dept.desig_name  from Mst_employee emp  INNER JOIN  Mst_designation dept on emp.desigid=dept.desigid  ");
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Update   Mst_employee  set       CompanyNames = dept.CompanyName  from Mst_employee emp  INNER JOIN  mst_company dept on emp.companyid=dept.companyid ");
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Update   Mst_employee  set       Branch_Names = dept.Branch_Name  from Mst_employee emp  INNER JOIN  mst_branch dept on emp.Branchid=dept.Branchid  ");
            }
            catch(Exception ex)
            {}
            // fromdt is the date reordered to yyyy/MM/dd, and most reports receive it in rptfrdt.
            fromdt = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
            // todt is the next day, so month and year ends roll over correctly. The format "d"
            // writes the day with no leading zero, so day nine is written as 9.
            todt = DateTime.ParseExact(txtdate.Text, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1).ToString("yyyy/MM/d", CultureInfo.InvariantCulture);
            // In "few employees" mode only the ticked employees are used, and the company, branch,
            // department and designation filters are not applied.
            if (optFewEmployee.Checked == true)
            {
                string emp = "";
                foreach (ListItem lst in chkemployeelist.Items)
                {
                    if (lst.Selected == true)
                    {
                        // IDs are joined with a trailing pipe. For example, 12 and 40 give
                        // "12|40|".
                        emp = emp + lst.Value + "|";
                    }
                }
                // Stops with an alert when no employee is ticked, so no report runs on an empty
                // selection.
                if (emp.Trim().Equals(""))
                {
                    string csname2 = "vv";
                    String cstext2 = "<script> alert('Message: Please select employee name')</script>";
                    this.Page.RegisterStartupScript(csname2, cstext2);
                    return;
                }
                 // The pipe-separated IDs go to TelreVo.BusinessObject.InsertEmpId, and the
                 // temp_empid rows come from there in this branch.
                 TelreVo.BusinessObject.InsertEmpId(emp);
            }
            else
            {
                // In "all employees" mode the employees are chosen by filter instead. Each level
                // uses the selected items in "few" mode and every listed item otherwise, just as
                // fillemployeeDesig does.
                if (FewCompany.Checked == true)
                {
                    qry1 = "And companyid in(";
                    foreach (ListItem lst in chkcompanylist.Items)
                    {
                        if (lst.Selected == true)
                        {
                            qry1 = qry1 + lst.Value + ",";
                        }
                    }
                    qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                    qry1 = qry1 + ")";
                }
                else
                {
                    qry1 = "And companyid in(";
                    foreach (ListItem lst in chkcompanylist.Items)
                    {
                        qry1 = qry1 + lst.Value + ",";
                    }
                    qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                    qry1 = qry1 + ")";
                }
                if (Allshift1.Checked == true)
                {
                    qry2 = "and BranchID in(";
                    foreach (ListItem lst in Chkshiftlist.Items)
                    {
                        if (lst.Selected == true)
                        {
                            qry2 = qry2 + lst.Value + ",";
                        }
                    }
                    qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                    qry2 = qry2 + ")";
                }
                else
                {
                    qry2 = "and BranchID in(";
                    foreach (ListItem lst in Chkshiftlist.Items)
                    {
                        qry2 = qry2 + lst.Value + ",";
                    }
                    qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                    qry2 = qry2 + ")";
                }
                if (optfewDesignation.Checked == true)
                {
                    qry3 = "and deptid in(";

                    foreach (ListItem lst in chkdepartmentlist.Items)
                    {
                        if (lst.Selected == true)
                        {
                            qry3 = qry3 + lst.Value + ",";
                        }
                    }
                    qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                    qry3 = qry3 + ")";
                }
                else
                {
                    qry3 = "and deptid in(";

                    foreach (ListItem lst in chkdepartmentlist.Items)
                    {
                        qry3 = qry3 + lst.Value + ",";
                    }
                    qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                    qry3 = qry3 + ")";
                }
                if (optFewEmployee0.Checked == true)
                {
                    qry4 = "and DesigId in(";

                    foreach (ListItem lst in ChkDesignationList.Items)
                    {
                        if (lst.Selected == true)
                        {
                            qry4 = qry4 + lst.Value + ",";
                        }
                    }
                    qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
                    qry4 = qry4 + ")";
                }
                else
                {
                    qry4 = "and DesigId in(";

                    foreach (ListItem lst in ChkDesignationList.Items)
                    {
                        qry4 = qry4 + lst.Value + ",";
                    }
                    qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
                    qry4 = qry4 + ")";
                }

                // temp_empid is emptied before the filtered insert so only this run's employees
                // remain.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "truncate table temp_empid");

                if (qry4.Trim()=="")
                {
                    qry4 = "and Empid=Empid";
                }
                // Without the shift filter, every active matching employee is inserted.
                if (RadioButton2.Checked==true)
                {
                    try
                    {
                        // Insert failures are ignored, which leaves temp_empid empty for this run.
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " INSERT INTO temp_empid (empid) Select  empid from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   " + qry1 + qry2 + qry3 + qry4);
                    }
                    catch (Exception ex)
                    {

                    }
                }
                else 
                {

                    // MM/dd/yyyy for the style-101 comparison in the shift subquery, the same as
                    // in fillemployee.
                    string Day1 = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
                    string shiftlist;
                    shiftlist = "Select empid from  tran_attendance  where convert(char(10),dateoffice,101)='" + Day1 + "' and  shiftattended in(";

                    foreach (ListItem lst in CheckBoxList1.Items)
                    {
                        if (lst.Selected == true)
                        {
                            shiftlist = shiftlist + "'" + SqlText(lst.Value) + "',";
                        }
                    }
                    shiftlist = shiftlist.EndsWith(",") ? shiftlist.Remove(shiftlist.Length - 1) : shiftlist + "NULL";
                    shiftlist = shiftlist + ")";
                    try
                    {
                        // Adds the shift condition to the same filters, so only employees who
                        // attended a selected shift on that day are inserted.
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " INSERT INTO temp_empid (empid) Select  empid from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   " + qry1 + qry2 + qry3 + qry4 + " and empid in(" + shiftlist + ")");
                    }
                    catch (Exception ex)
                    {}
                }
            }
            // A session of type "emp" also has its own employee ID passed to InsertEmpId, using
            // the same pipe-terminated form.
            if (Session["utype"].ToString() == "emp")
            {
                Empid = Session["empid"].ToString() + '|';
                TelreVo.BusinessObject.InsertEmpId(Empid);
            }
            // The report options are checked one after another and each one overwrites ReportName
            // and the dates, so if more than one were checked the last one in this sequence would
            // win. Most use fromdt in yyyy/MM/dd.
            if (optperfomence.Checked == true)
            {
                Session["ReportName"] = "Dailyperfomence";
                Session["rptfrdt"] = fromdt;
            }
            if (optattendence.Checked == true)
            {
                Session["ReportName"] = "DailyAttendence";
                Session["rptfrdt"] = fromdt;
            }
            if (optpresent.Checked == true)
            {
                Session["ReportName"] = "DailyPresent";
                Session["rptfrdt"] = fromdt;
            }
            if (optabsent.Checked == true)
            {
                Session["ReportName"] = "dailyAbsent";
                Session["rptfrdt"] = fromdt;
            }
            if (optdeptsummry.Checked == true)
            {
                Session["ReportName"] = "DailyDepartmentwisesummary";
                Session["rptfrdt"] = fromdt;
            }
            if (optlatearrival.Checked == true)
            {
                Session["ReportName"] = "DailyLateArrival";
                Session["rptfrdt"] = fromdt;
            }
            if (optearlydeparture.Checked == true)
            {
                Session["ReportName"] = "DailyEarlyDeparture";
                Session["rptfrdt"] = fromdt;
            }
            if (optmanualpunch.Checked == true)
            {
                Session["ReportName"] = "Dailymanualpunch";
                Session["rptfrdt"] = fromdt;
            }
            // The punching report takes the date as MM/dd/yyyy instead of fromdt.
            if (DailyPunhingreport.Checked == true)
            {
                Session["ReportName"] = "DailyPunhingreport";
                Session["rptfrdt"] = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
            }
            // The night shift report receives the date text as entered, in dd/MM/yyyy.
            if (NytShiftReportWithDate.Checked == true)
            {
                Session["ReportName"] = "NytShiftReportWithDate";
                Session["rptfrdt"] = txtdate.Text.Trim();
            }
            if (optmispunch.Checked == true)
            {
                Session["ReportName"] = "DailyMissPunch";
                Session["rptfrdt"] = fromdt;
            }
            // The lunch report gets MM/dd/yyyy in both dates, replacing the next-day todt.
            if (LunchBreak.Checked == true)
            {
                fromdt = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
                todt = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);

                Session["ReportName"] = "LunchReport";
                Session["rptfrdt"] = fromdt;
                Session["rpttodt"] = todt;
            }
            // Out-duty is the only option here that passes the next-day todt computed above.
            if(OutDutyReport.Checked==true )
            {
             Session["ReportName"] = "OutDutyReport";
             Session["rptfrdt"] =fromdt;
             Session["rpttodt"] = todt;
            }
            // This option stores ReportName MonthlyMachinePunch, with the same MM/dd/yyyy date as
            // both from and to.
            if (AllIn_OutReport.Checked == true)
            {
                Session["ReportName"] = "MonthlyMachinePunch";
                Session["rptfrdt"] = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
                Session["rpttodt"] = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
            }
            // Both dates are the same day in yyyy/MM/dd.
            if (RdPerformancewithLeave.Checked == true)
            {
                Session["ReportName"] = "DailyRdPerformancewithLeave";
                Session["rptfrdt"] = fromdt;
                Session["rpttodt"] = fromdt;
            }
            // Recomputes fromdt in yyyy/MM/dd, the same value as above, and passes it as both from
            // and to.
            if (OptEmpwiseinExcel.Checked == true)
            {
                fromdt = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
                Session["ReportName"] = "OptEmpwiseinExcel";
                Session["rptfrdt"] = fromdt;
                Session["rpttodt"] = fromdt;
            }
            // The DDD export does not use a viewer page. It writes the selected machine's punches
            // for the day straight to the response.
            if (RdDDDformat.Checked == true)
            {
                fromdt = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
                string Day1Str = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
                // Each row becomes one fixed-layout string: day, month, two-digit year, machine
                // number padded to two digits, hour and minute, then a space and the card number.
                // Machine 5 punching at 08:30 produces a "05" followed by "0830". The day is
                // compared in style 101, so Day1Str is MM/dd/yyyy.
                DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select  left(CONVERT(char(10),punchdatetime,103),2) +right(CONVERT(char(5),punchdatetime,103),2)+RIGHT( year(punchdatetime),2)+ CASE WHEN len(right(MachineNo,2)) =1 THEN  '0'+right(MachineNo,2) ELSE right(MachineNo,2) END   + left(CONVERT(char(5),punchdatetime,108),2)+right(CONVERT(char(5),punchdatetime,108),2)+' '+CardNo from  Tran_MachineRawPunch  Where    CONVERT(char(10),punchdatetime,101)='" + Day1Str + "'   and  machineno='" + SqlText(DropDownList1.Text) + "' Order by MachineNo");
                string csvstring = String.Empty;
                foreach (DataRow row in dt1.Rows)
                {
                    foreach (DataColumn col in dt1.Columns)
                    {
                        // Every column value is followed by two tabs and every row by CRLF, so
                        // each line ends with two tabs before the line break.
                        csvstring = csvstring + row[col.ColumnName] + "\t\t";
                    }
                    csvstring += "\r\n";
                }

                // Discards anything already buffered so the download holds only the export text.
                Response.Clear();
                Response.Buffer = true;
                string excelFileName = "";
                try
                {

                    // The file name is the day, the month, the last two digits of the year, the
                    // WebSocketLoader.sReplicate1 result for the machine text and 2, and the .ddd
                    // extension.
                    excelFileName = txtdate.Text.Substring(0, 2) + txtdate.Text.Substring(3, 2) + txtdate.Text.Substring(8, 2) + WebSocketLoader.sReplicate1(DropDownList1.Text, 2) + ".ddd";

                }

                catch (Exception ex)
                {
                    excelFileName = txtdate.Text.Substring(0, 2) + txtdate.Text.Substring(3, 2) + txtdate.Text.Substring(8, 2) + WebSocketLoader.sReplicate1(DropDownList1.Text, 2) + ".ddd";

                }
                // The attachment disposition makes the browser save the text instead of showing
                // it.
                Response.AddHeader("content-disposition", "attachment;filename=" + excelFileName);
                Response.Charset = "";
                Response.ContentType = "application/text";
                Response.Output.Write(csvstring);
                Response.Flush();
                // Response.End stops the page there, so nothing after this block runs for the
                // export.
                Response.End();
                return;
            }
            // Each supported language has its own viewer page. With chknewwindow it is opened by a
            // startup script and the current page stays. Otherwise the browser is redirected. A
            // language not in this chain does neither.
            if (Convert.ToString(Session["language"]) == "English")
            {  if (chknewwindow.Checked == true)
                {
                    // Every branch registers its script under the key "vv", and a second script
                    // with the same key in one request is ignored.
                    String csname2 = "<script>window.open('ReportViewer.aspx')</script>";
                    this.Page.RegisterStartupScript("vv", csname2);
                }
                else
                {
                    Response.Redirect("ReportViewer.aspx");
                }
            }
            else if (Convert.ToString(Session["language"]) == "Swedish")
            {
                if (chknewwindow.Checked == true)
                {
                    String csname2 = "<script>window.open('Swedish_ReportViewer.aspx')</script>";
                    this.Page.RegisterStartupScript("vv", csname2);
                }
                else
                {
                    Response.Redirect("Swedish_ReportViewer.aspx");
                }

            }
            else if (Convert.ToString(Session["language"]) == "Spanish")
            {
                if (chknewwindow.Checked == true)
                {
                    String csname2 = "<script>window.open('ReportViewer_Spanish.aspx')</script>";
                    this.Page.RegisterStartupScript("vv", csname2);
                }
                else
                {
                    Response.Redirect("ReportViewer_Spanish.aspx");
                }

            }
            else if (Convert.ToString(Session["language"]) == "Norwegian")
            {
                if (chknewwindow.Checked == true)
                {
                    String csname2 = "<script>window.open('Norwegian_ReportViewer.aspx')</script>";
                    this.Page.RegisterStartupScript("vv", csname2);
                }
                else
                {
                    Response.Redirect("Norwegian_ReportViewer.aspx");
                }

            }
            else if (Convert.ToString(Session["language"]) == "Danish")
            {
                if (chknewwindow.Checked == true)
                {
                    String csname2 = "<script>window.open('Danish_ReportViewer.aspx')</script>";
                    this.Page.RegisterStartupScript("vv", csname2);
                }
                else
                {

                    Response.Redirect("Danish_ReportViewer.aspx");
                }

            }
            else if (Convert.ToString(Session["language"]) == "Thai")
            {
                if (chknewwindow.Checked == true)
                {
                    String csname2 = "<script>window.open('Thai_ReportViewer.aspx')</script>";
                    this.Page.RegisterStartupScript("vv", csname2);
                }
                else
                {
                    Response.Redirect("Thai_ReportViewer.aspx");
                }

            }
            else if (Convert.ToString(Session["language"]) == "Persian")
            {
                if (chknewwindow.Checked == true)
                {
                    String csname2 = "<script>window.open('Persian_ReportViewer.aspx')</script>";
                    this.Page.RegisterStartupScript("vv", csname2);
                }
                else
                {
                    Response.Redirect("Persian_ReportViewer.aspx");
                }

            }
            else if (Convert.ToString(Session["language"]) == "Arabic")
            {
                if (chknewwindow.Checked == true)
                {
                    String csname2 = "<script>window.open('Arabic_ReportViewer.aspx')</script>";
                    this.Page.RegisterStartupScript("vv", csname2);
                }
                else
                {
                    Response.Redirect("Arabic_ReportViewer.aspx");
                }

            }
            else if (Convert.ToString(Session["language"]) == "Turkish")
            {
                if (chknewwindow.Checked == true)
                {
                    String csname2 = "<script>window.open('Turkish_ReportViewer.aspx')</script>";
                    this.Page.RegisterStartupScript("vv", csname2);
                }
                else
                {
                    Response.Redirect("Turkish_ReportViewer.aspx");
                }

            }
            else if (Convert.ToString(Session["language"]) == "Chiness")
            {
                if (chknewwindow.Checked == true)
                {
                    String csname2 = "<script>window.open('ReportViewer_Chinese.aspx')</script>";
                    this.Page.RegisterStartupScript("vv", csname2);
                }
                else
                {
                    Response.Redirect("ReportViewer_Chinese.aspx");
                }

            }
            else if (Convert.ToString(Session["language"]) == "vietnamese")
            {
                if (chknewwindow.Checked == true)
                {
                    String csname2 = "<script>window.open('ReportViewer_vietnamese.aspx')</script>";
                    this.Page.RegisterStartupScript("vv", csname2);
                }
                else
                {
                    Response.Redirect("ReportViewer_vietnamese.aspx");
                }
            }
            else if (Convert.ToString(Session["language"]) == "Macedonian")
            {
                if (chknewwindow.Checked == true)
                {
                    String csname2 = "<script>window.open('ReportViewer_Macedonian.aspx')</script>";
                    this.Page.RegisterStartupScript("vv", csname2);
                }
                else
                {
                    Response.Redirect("ReportViewer_Macedonian.aspx");
                }
            }
        }
        catch (Exception ex)
        {

            
        }
    }
    /// <summary>
    /// Leaves the report page for welcome.aspx.
    /// </summary>
    protected void btnClose_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
    /// <summary>
    /// Selects every company, reloads the branch list with all permitted branches ordered by
    /// company, and then cascades to branches, departments and employees.
    /// </summary>
    protected void SelectAllCommany_CheckedChanged(object sender, EventArgs e)
    {
        if (SelectAllCommany.Checked == true)
        {
            foreach (ListItem lst in chkcompanylist.Items)
            {
                lst.Selected = true;
            }
        }
       

        DataTable dt;
        if (SelectAllCommany.Checked == true)
        {
             // The permitted branches come from Session["Branch_per"] and are split by
             // dbo.SplitString. A missing value becomes an empty string through Convert.ToString.
             dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch where BranchId in(select Item from dbo.SplitString(@per, ',')) order by CompanyID", new System.Data.SqlClient.SqlParameter("@per", Convert.ToString(Session["Branch_per"])));
             Chkshiftlist.DataSource = dt;
             Chkshiftlist.DataTextField = dt.Columns[1].ToString();
             Chkshiftlist.DataValueField = dt.Columns[0].ToString();
             Chkshiftlist.DataBind();
        }

        // The order matters: fillBranch may rebind the branch list, Filldepartment reads the
        // branch selection, and fillemployee reads both.
        fillBranch();
        Filldepartment();
       fillemployee();
    }
    /// <summary>
    /// Switching between all and some companies runs the same three-step cascade.
    /// </summary>
    protected void FewCompany_CheckedChanged(object sender, EventArgs e)
    {
        fillBranch();
        Filldepartment();
        fillemployee();
    }
    protected void chkcompanylist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillBranch();
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// Selects every branch, then refreshes departments and employees. The company-level step is
    /// skipped because the companies have not changed.
    /// </summary>
    protected void Allshift_CheckedChanged(object sender, EventArgs e)
    {     
        if (Allshift.Checked == true)
        {
            foreach (ListItem lst in Chkshiftlist.Items)
            {
                lst.Selected = true;
            }
        }

        Filldepartment();
        fillemployee();
    }
    protected void Allshift1_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void Chkshiftlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// Selects every department, then rebuilds the employees. The upper lists are left alone.
    /// </summary>
    protected void AllDesignation_CheckedChanged(object sender, EventArgs e)
    {
        if (AllDesignation.Checked == true)
        {
            foreach (ListItem lst in chkdepartmentlist.Items)
            {
                lst.Selected = true;
            }
        }

        fillemployee();
    }
    protected void optfewdept_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void chkdepartmentlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployee();
    }
    /// <summary>
    /// Only marks every designation selected. The employee list is not rebuilt here, unlike after a
    /// change in the designation list itself.
    /// </summary>
    protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
    {
        if (RadioButton1.Checked == true)
        {
            foreach (ListItem lst in ChkDesignationList.Items)
            {
                lst.Selected = true;
            }
        }
    }
    /// <summary>
    /// Selects every listed employee and disables the list in "all" mode, then rebuilds it through
    /// fillemployee. In that mode cmdShowReport_Click chooses employees through the filters, not
    /// through these ticks.
    /// </summary>
    protected void optAllemployee_CheckedChanged(object sender, EventArgs e)
    {
        if (optAllemployee.Checked == true)
        {
            foreach (ListItem lst in chkemployeelist.Items)
            {
                lst.Selected = true;
            }
        }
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
    /// A designation change takes the designation-aware rebuild instead of fillemployee.
    /// </summary>
    protected void ChkDesignationList_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployeeDesig();
    }
    /// <summary>
    /// Entering "few" mode enables the list and clears every tick, so the user starts from an empty
    /// selection.
    /// </summary>
    protected void optFewEmployee_CheckedChanged(object sender, EventArgs e)
    {
        if (optFewEmployee.Checked == true)
        {
            chkemployeelist.Enabled = true;
            foreach (ListItem lst in chkemployeelist.Items)
            {
                lst.Selected = false;
            }
        }
    }
    protected void chkemployeelist_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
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
    protected void TeaBreak_CheckedChanged(object sender, EventArgs e)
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
    protected void txtdate_TextChanged(object sender, EventArgs e)
    {
    }
    protected void txttodate_TextChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// CheckBox1 through CheckBox5 tick or untick every item of the company, branch, department,
    /// designation and employee lists. These handlers do not rebuild the lists below.
    /// </summary>
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox1.Checked == true)
        {
            foreach (ListItem list in chkcompanylist.Items)
            {
                list.Selected = true;
            }
        }
        else
        {
            foreach (ListItem list in chkcompanylist.Items)
            {
                list.Selected = false;
            }
        }
    }
    protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox2.Checked == true)
        {
            foreach (ListItem list in Chkshiftlist.Items)
            {
                list.Selected = true;
            }
        }
        else
        {
            foreach (ListItem list in Chkshiftlist.Items)
            {
                list.Selected = false;
            }
        }
    }
    protected void CheckBox3_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox3.Checked == true)
        {
            foreach (ListItem list in chkdepartmentlist.Items)
            {
                list.Selected = true;
            }
        }
        else
        {
            foreach (ListItem list in chkdepartmentlist.Items)
            {
                list.Selected = false;
            }
        }
    }
    protected void CheckBox4_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox4.Checked == true)
        {
            foreach (ListItem list in ChkDesignationList.Items)
            {
                list.Selected = true;
            }
        }
        else
        {
            foreach (ListItem list in ChkDesignationList.Items)
            {
                list.Selected = false;
            }
        }
    }
    protected void CheckBox5_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox5.Checked == true)
        {
            foreach (ListItem list in chkemployeelist.Items)
            {
                list.Selected = true;
            }
        }
        else
        {
            foreach (ListItem list in chkemployeelist.Items)
            {
                list.Selected = false;
            }
        }
    }
    /// <summary>
    /// Turning on the "no shift filter" option unticks every shift, which matches the shift-free
    /// queries used when it is checked.
    /// </summary>
    protected void RadioButton2_CheckedChanged(object sender, EventArgs e)
    {
        if (RadioButton2.Checked == true)
        {
            foreach (ListItem list in CheckBoxList1.Items)
            {
                list.Selected = false;
            }
        }
    }
    /// <summary>
    /// Ticks or unticks every shift, including the WEEK OFF entry, without rebuilding the employee
    /// list.
    /// </summary>
    protected void CheckBox6_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox6.Checked == true)
        {
            foreach (ListItem list in CheckBoxList1.Items)
            {
                list.Selected = true;
            }
        }
        else
        {
            foreach (ListItem list in CheckBoxList1.Items)
            {
                list.Selected = false;
            }
        }
    }
    /// <summary>
    /// A change in the shift selection rebuilds the employee list, using the shift filter unless
    /// RadioButton2 is checked.
    /// </summary>
    protected void CheckBoxList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployee();
    }
    protected void RadioButton3_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void RdDDDformat_CheckedChanged(object sender, EventArgs e)
    {

    }
}
