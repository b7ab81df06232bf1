/*
 * Handles one employee record on a form: it adds a new one when the RowId query value is 0 and
 * edits that employee when RowId is positive, and it also pushes the employee to attendance
 * devices. Page_Load runs only on the first request; it fills every drop-down from the database,
 * applies translated labels and copies the stored row into the controls. cmdsave_Click reverses
 * that mapping: it validates the form, calls the insert or update routine, then writes extra
 * columns through follow-up updates. An uploaded photo's bytes wait in Database.Picdata until the
 * save writes them under UserPhoto. The device buttons branch on LDev_ID, which
 * availdevices_SelectedIndexChanged fills.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Drawing;
using System.Security.Cryptography;
using System.Net.Mail;
using System.IO;
using TelreVo;
using System.Xml;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Formatting = Newtonsoft.Json.Formatting;
using System.Text;
using System.Threading;
using SuperWebSocket;
using FKWeb;

public partial class Employee : System.Web.UI.Page
{
    public static string chk1;
    #region Variable Declaration
    string selshiftids = "";
    #endregion




    #region "Static Fields"

    public static byte[] bytes1 = null;
    /// <summary>
    /// Static, so one value is shared by every request in the application; Page_Load's edit branch
    /// stores the loaded record's shift start date text here in dd/MM/yyyy form.
    /// </summary>
    public static string shiftsdate="";
    /// <summary>
    /// Static and shared across requests; it is passed as the image path argument of both the
    /// insert and the update routine.
    /// </summary>
    public static string imgpath;

    #endregion


    /// <summary>
    /// Runs one non-query statement on the connection string held in Session["con"], with the given
    /// parameters attached. The using blocks dispose the command and the connection on exit,
    /// including when the statement throws. Callers pass user-entered text as parameters and
    /// concatenate only integer ids into the SQL. A missing Session["con"] throws
    /// NullReferenceException before any connection opens.
    /// </summary>
    private static void ExecuteParameterizedText(string sql, params SqlParameter[] parameters)
    {
        using (SqlConnection conn = new SqlConnection(HttpContext.Current.Session["con"].ToString()))
        using (SqlCommand cmd = new SqlCommand(sql, conn))
        {
            cmd.Parameters.AddRange(parameters);
            conn.Open();
            cmd.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Works like ExecuteParameterizedText but fills and returns a DataTable. SqlDataAdapter.Fill
    /// opens and closes the connection itself, which is why there is no Open call. An empty result
    /// gives a table with its columns and zero rows, so callers must check Rows.Count before they
    /// read Rows[0].
    /// </summary>
    private static DataTable ExecuteParameterizedDataTable(string sql, params SqlParameter[] parameters)
    {
        DataTable table = new DataTable();
        using (SqlConnection conn = new SqlConnection(HttpContext.Current.Session["con"].ToString()))
        using (SqlCommand cmd = new SqlCommand(sql, conn))
        using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
        {
            cmd.Parameters.AddRange(parameters);
            adapter.Fill(table);
        }
        return table;
    }

    /// <summary>
    /// Builds the absolute path UserPhoto/&lt;database&gt;/&lt;empcode&gt;.Jpg and throws
    /// ArgumentException if the resolved path falls outside that folder. Both sides go through
    /// GetFullPath, so a code such as "..\x" normalises to a path outside the folder and fails the
    /// prefix test, while "00012" yields ...\UserPhoto\&lt;db&gt;\00012.Jpg. The trailing separator
    /// added to the folder stops a sibling folder whose name starts with the same text from passing
    /// the test.
    /// </summary>
    private string GetUserPhotoPath(string databasename, string empcode)
    {
        string folder = Path.GetFullPath(Server.MapPath("~/UserPhoto/" + databasename)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string path = Path.GetFullPath(Path.Combine(folder, empcode + ".Jpg"));
        if (!path.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
        {
            throw new ArgumentException("Employee code is not a valid photo file name.");
        }
        return path;
    }





    /// <summary>
    /// Everything below runs only on the first GET; postbacks keep control state through view state
    /// and skip the whole block. The order of steps matters. The lists are bound before the edit
    /// branch sets SelectedValue on them. The Session["empid"] handover redirects before the RowId
    /// query value is read.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        

        // No-cache stops the browser from showing a stale copy of the employee form after a save
        // or on back navigation.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (!IsPostBack)
        {
            


            try
            {

                // The database name (InitialCatalog) from the session connection string names a
                // per-database photo folder, so the same employee code in different databases maps
                // to different files. Any failure here, including a missing Session["con"], is
                // swallowed and the page continues.
                SqlConnectionStringBuilder conbuilder = new SqlConnectionStringBuilder(HttpContext.Current.Session["con"].ToString());

                String databasename = conbuilder.InitialCatalog;

                string specificfolder = Server.MapPath("~/UserPhoto/" + databasename);

                if (!System.IO.Directory.Exists(specificfolder))
                {
                    System.IO.Directory.CreateDirectory(specificfolder);
                }



            }
            catch (Exception ex)
            { }



            #region  Check  Rights
            try
            {

                // Only the exact trimmed value "1" shows panel4. A null AllowAccess entry throws
                // in ToString, and the catch then leaves the panel at its markup default.
                if (Session["AllowAccess"].ToString().Trim() == "1")
                {
                    panel4.Visible = true;
                }
                else
                {
                    panel4.Visible = false;
                }

            }
            catch (Exception ex)
            { }

            #endregion

            #region  Menu Controll

            // Horizontal menu mode ("H") uses a full-width fluid container and any other value a
            // fixed-width one; the header class is the same in both branches.
            if (Database.menutype == "H")
            {

                Employee123.Attributes.Add("class", "container-fluid");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");

            }
            else
            {
                Employee123.Attributes.Add("class", "container");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");

            }
            #endregion

            #region Language Selection

             

            if (Session["language"] != null)
            {
                // The session language names an XML file in App_Data; for example, "Persian" loads
                // App_Data/Persian.xml. Row 0 of its Employee table must hold a column for each
                // key read below. Otherwise the indexer throws ArgumentException, and Page_Load
                // stops because nothing here catches it.
                string strfilename = Session["language"].ToString().Trim();
                XmlTextReader xmlreader = new XmlTextReader(Server.MapPath("~/App_Data/" + strfilename + ".xml"));

                DataSet ds = new DataSet();

                ds.ReadXml(xmlreader);
                xmlreader.Close();

                // A non-zero table count does not prove an Employee table exists:
                // ds.Tables["Employee"] returns null when it is absent, and the first read then
                // throws.
                if (ds.Tables.Count != 0)
                {
               
                    lblAddEditEmployeeDetails.Text = ds.Tables["Employee"].Rows[0]["lblAddEditEmployeeDetails"].ToString();
                    lblEmployeeName.Text = ds.Tables["Employee"].Rows[0]["lblEmployeeName"].ToString();
                    lblFatherHusbandName.Text = ds.Tables["Employee"].Rows[0]["lblFatherHusbandName"].ToString();
                    lblEmployeeCode.Text = ds.Tables["Employee"].Rows[0]["lblEmployeeCode"].ToString();
                    lblCardNo.Text = ds.Tables["Employee"].Rows[0]["lblCardNo"].ToString();
                    lblEmailAddress.Text = ds.Tables["Employee"].Rows[0]["lblEmailAddress"].ToString();
                    lblMobileNo.Text = ds.Tables["Employee"].Rows[0]["lblMobileNo"].ToString();
                    lblCompanyName.Text = ds.Tables["Employee"].Rows[0]["lblCompanyName"].ToString();
                    lblDeptName.Text = ds.Tables["Employee"].Rows[0]["lblDeptName"].ToString();
                    lblDesignation.Text = ds.Tables["Employee"].Rows[0]["lblDesignation"].ToString();
                    lblBranchName.Text = ds.Tables["Employee"].Rows[0]["lblBranchName"].ToString();
                    lblDateofBirth.Text = ds.Tables["Employee"].Rows[0]["lblDateofBirth"].ToString();
                    lblResignationDate.Text = ds.Tables["Employee"].Rows[0]["lblResignationDate"].ToString();
                    lblShiftStartDate.Text = ds.Tables["Employee"].Rows[0]["lblShiftStartDate"].ToString();
                    lblShiftDetails.Text = ds.Tables["Employee"].Rows[0]["lblShiftDetails"].ToString();
                    lblOfficeTimePolicy.Text = ds.Tables["Employee"].Rows[0]["lblOfficeTimePolicy"].ToString();
                    lblShiftType.Text = ds.Tables["Employee"].Rows[0]["lblShiftType"].ToString();
                    lblShiftName.Text = ds.Tables["Employee"].Rows[0]["lblShiftName"].ToString();
                    lblDateOfJoining.Text = ds.Tables["Employee"].Rows[0]["lblDateOfJoining"].ToString();
                    Label27.Text = ds.Tables["Employee"].Rows[0]["Label27"].ToString();
                    // Label3 takes its text from a key named proximityCardNo. instead of one named
                    // after the control, so the XML must use that exact column name.
                    Label3.Text = ds.Tables["Employee"].Rows[0]["proximityCardNo."].ToString();
                    lblIsAutoShift.Text = ds.Tables["Employee"].Rows[0]["lblIsAutoShift"].ToString();
                    lblSelectShiftforAutoShift.Text =ds.Tables["Employee"].Rows[0]["lblSelectShiftforAutoShift"].ToString();
                    lblSecondWeeklyOffDays.Text =ds.Tables["Employee"].Rows[0]["lblSecondWeeklyOffDays"].ToString();
                   lblFirstWeeklyOff.Text = ds.Tables["Employee"].Rows[0]["lblFirstWeeklyOff"].ToString();
                    lblSecondWeeklyOff.Text = ds.Tables["Employee"].Rows[0]["lblSecondWeeklyOff"].ToString();
                    lblSecondWOType.Text = ds.Tables["Employee"].Rows[0]["lblSecondWOType"].ToString();
                    Label25.Text = ds.Tables["Employee"].Rows[0]["Label25"].ToString();
                    cmdsave.Text = ds.Tables["Employee"].Rows[0]["cmdsave"].ToString();
                    cmdcancel.Text = ds.Tables["Employee"].Rows[0]["cmdcancel"].ToString();
                    Label4.Text= ds.Tables["Employee"].Rows[0]["Label4"].ToString();
                    Label5.Text = ds.Tables["Employee"].Rows[0]["Label5"].ToString();
                    Label6.Text = ds.Tables["Employee"].Rows[0]["Label6"].ToString();
                    Label7.Text = ds.Tables["Employee"].Rows[0]["Label7"].ToString();

                }



            }

            // For Persian, the Gregorian date textboxes are hidden and the panels holding their
            // Persian counterparts are shown; those are the controls ending in 1, such as TxtDOJ1.
            // The save and device handlers read those suffixed boxes whenever the language is
            // Persian.
            if (Convert.ToString(Session["language"]) == "Persian")
            {
                Txtvalidityend.Visible = false;
                Panel9.Visible = true;

                Txtvaliditystart.Visible = false;
                Panel8.Visible = true;

                TxtDOJ.Visible = false;
                Panel7.Visible = true;

                txtDateofBirth.Visible = false;
                Panel6.Visible = true;

                txtreginnationdate.Visible = false;
                Panel53.Visible = true;

                Panel5.Visible = true;
                txtshiftstartdate.Visible = false;

            }
            #endregion

           

            #region "Display Profile photo"

            // Imagename in session marks an earlier upload. Its bytes are shown as a data URI, and
            // Database.Picdata is then cleared, so the pending photo is not kept for a later save.
            // If Picdata is null, the Length read throws and the empty catch ignores it.
            if (Session["Imagename"] != null)
            {
                
                try
                {
                    byte[] imgBytes = Database.Picdata;

                    String img64 = Convert.ToBase64String(imgBytes, 0, imgBytes.Length);


                    output.Src = "data:image/png;base64," + img64;
                    Database.Picdata = null;
                }
                catch (Exception ex)
                {

                }

            }
            #endregion

            #region Check Session
            // Visitors without a user id go to Default.aspx. The steps above already read session
            // values, but each of them sits inside try/catch or behind a null check.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }

            #endregion

            #region "Device List"

           
                // The first row is a placeholder. Because the value field is MachineIp and the
                // text field is Machineno, its value is 'Select Device' and its text is '0'. Real
                // rows show MachineIp joined to the pwd column by ' / ' and carry the bare
                // MachineIp as their value. The device handlers pass that value on as the device
                // key.
                DataTable dtab1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " select '0' as Machineno, 'Select Device' as MachineIp  union all  Select  MachineIp +' / '+ pwd  as  Machineno , MachineIp from dbo.mst_machineType1 m , dbo.mst_branch b where m.branchid=b.branchId   order by MachineNo ");


            
                Device_List.DataSource = dtab1;
                Device_List.DataValueField = "MachineIp";
                Device_List.DataTextField = "Machineno";
            
         

            Device_List.DataBind();

            #endregion

            #region "Alter Table"

            try
            {
                // Adds the EAddress column on every first load. Once the column exists, SQL Server
                // rejects the ALTER, and the empty catch makes the repeat harmless. The save
                // writes EAddress, so the column must exist before the first save.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Alter Table Mst_employee  Add EAddress varchar(400)");

            }
            catch (Exception ex)
            {
                
            }
            #endregion

            // Defaults for a new employee: the joining date and the shift start date are both 1
            // January of the current year in dd/MM/yyyy, e.g. 01/01/2025. The edit branch
            // overwrites both from the stored row.
            TxtDOJ.Text = "01/01/" + System.DateTime.Now.Year.ToString();
            txtshiftstartdate.Text = "01/01/" + System.DateTime.Now.Year.ToString();
            #region "Display Autoshift  selection list"


            // The shift list feeds both roster pickers used by btnadd_Click and btnremove_Click.
            // Column 0 becomes the value and column 1 the text, so the helper's column order
            // decides what is shown.
            DataTable dtshift = TelreVo.BusinessObject.SelectMst_ShiftList();

            cboAddpatern.DataSource = dtshift;
            cboAddpatern.DataValueField = dtshift.Columns[0].ToString();
            cboAddpatern.DataTextField =dtshift.Columns[1].ToString();
            cboAddpatern.DataBind();


            cboRemovepat.DataSource = dtshift;
            cboRemovepat.DataValueField = dtshift.Columns[0].ToString();
            cboRemovepat.DataTextField =dtshift.Columns[1].ToString();
            cboRemovepat.DataBind();

            #endregion

            #region "Display CompanyNameselection list"

            string comp_per="";

             // Company_per holds the ids of the companies the user may see, spliced as-is into the
             // IN list; for example, "1,3" gives IN(1,3). A null entry throws here and is not
             // caught. An empty string leaves the company list empty, and the save then stops with
             // the 'Create Company First' alert.
             if (Session["Company_per"].ToString().Length > 0)
            {
                Session["Company_per"].ToString();
                comp_per = Session["Company_per"].ToString();

                DataTable dtcom = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " SELECT CompanyId,CompanyName  FROM [Mst_Company]  where companyId in(" + comp_per + ") Order by [CompanyId] ");
               
                cbocompnayname.DataSource = dtcom;
                cbocompnayname.DataValueField = dtcom.Columns[0].ToString();
                cbocompnayname.DataTextField = dtcom.Columns[1].ToString();
                cbocompnayname.DataBind();

            }

            #endregion

            #region "Display Deptname selection list"

            // The department, designation and office time policy lists follow the same convention:
            // the first column is the value and the second is the text.
            DataTable dtdepart = TelreVo.BusinessObject.SelectMst_DepartmentList();
            cbodeptname.DataSource = dtdepart;
            cbodeptname.DataValueField = dtdepart.Columns[0].ToString();
            cbodeptname.DataTextField = dtdepart.Columns[1].ToString();
            cbodeptname.DataBind();
            #endregion

            #region  "Display DesignationName selection list
            DataTable dtdesig = TelreVo.BusinessObject.SelectMst_DesignationList();
            cbodesignation.DataSource = dtdesig;
            cbodesignation.DataValueField = dtdesig.Columns[0].ToString();
            cbodesignation.DataTextField = dtdesig.Columns[1].ToString();

            cbodesignation.DataBind();

            #endregion

            #region "Display Branchname selection list"

            // Branch_per is spliced into the IN list the same way as Company_per; for example, "2"
            // gives IN(2). cbocompnayname_SelectedIndexChanged later rebinds this list by company.
            DataTable dtbranch = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct Branchid,Branch_Name from Mst_Branch where BranchId in(" + Session["Branch_per"].ToString() + ") order By Branchid ");

            cbobranchname.DataSource = dtbranch;
            cbobranchname.DataValueField = dtbranch.Columns[0].ToString();
            cbobranchname.DataTextField = dtbranch.Columns[1].ToString();
            cbobranchname.DataBind();
            #endregion

            #region "Display Empoffice time changes"

            DataTable dtofftime = TelreVo.BusinessObject.SelectMst_EmpOfficeTimeList();
            cboofficetimepolicy.DataSource = dtofftime;
            cboofficetimepolicy.DataValueField = dtofftime.Columns[0].ToString();
            cboofficetimepolicy.DataTextField = dtofftime.Columns[1].ToString();
            cboofficetimepolicy.DataBind();

            #endregion

            #region "Shiftname selection List"

            DataTable dtshiftname = TelreVo.BusinessObject.SelectMst_ShiftList();
            cboshiftname.DataSource = dtshiftname;
            cboshiftname.DataValueField = dtshiftname.Columns[0].ToString();
            cboshiftname.DataTextField = dtshiftname.Columns[1].ToString();
            cboshiftname.DataBind();

            #endregion

            #region "HalfDay Shiftname selection List"
            // The half-day shift list starts with a 'None' entry of value 0. HalfDayShiftId is
            // later selected by value, so a stored 0 picks 'None'.
            DataTable dtshiftname1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "  select 0 as ShiftId, 'None' as ShiftCode  union all   SELECT  [ShiftId],[ShiftCode]  FROM [Mst_Shift]  Order by ShiftId   ");
            cbohalfdayshift.DataSource = dtshiftname1;
            cbohalfdayshift.DataValueField = dtshiftname1.Columns[0].ToString();
            cbohalfdayshift.DataTextField = dtshiftname1.Columns[1].ToString();
            cbohalfdayshift.DataBind();

            #endregion

            #region "WeeklyOff SelectionList"
            DataTable dt2offtype = TelreVo.BusinessObject.Select_IIWOtypeList();
            cboSWOtype.DataSource = dt2offtype;
            cboSWOtype.DataValueField = dt2offtype.Columns[0].ToString();
            cboSWOtype.DataTextField = dt2offtype.Columns[1].ToString();
            cboSWOtype.DataBind();
            #endregion

            #region "FirstWeekly off "

            // Days are numbered from 1 (Sunday) to 7 (Saturday), with 8 for 'None'. The 'None' row
            // comes from select top 1 ... from Mst_user, so it appears only when Mst_user has at
            // least one row; an empty table leaves 'None' out of the list.
            DataTable dtfwoff = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select 1 as DayId, 'Sunday' as DayName union all select 2 as DayId, 'Monday' as DayName union all select 3 as DayId, 'Tuesday' as DayName union all select 4 as DayId, 'Wednesday' as DayName union all select 5 as DayId, 'Thursday' as DayName union all select 6 as DayId, 'Friday' as DayName union all select 7 as DayId, 'Saturday' as DayName union all select top 1  8 as DayId, 'None' as DayName from Mst_user ");

            cboFWOff.DataSource = dtfwoff;
            cboFWOff.DataValueField = dtfwoff.Columns[0].ToString();
            cboFWOff.DataTextField = dtfwoff.Columns[1].ToString();
            cboFWOff.DataBind();

            #endregion

            #region "2nd Weekly off"

            // The same day list serves the second weekly off. The edit branch and
            // cboshiftname_SelectedIndexChanged map stored day names onto these ids.
            DataTable dtswoff = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select 1 as DayId, 'Sunday' as DayName union all select 2 as DayId, 'Monday' as DayName union all select 3 as DayId, 'Tuesday' as DayName union all select 4 as DayId, 'Wednesday' as DayName union all select 5 as DayId, 'Thursday' as DayName union all select 6 as DayId, 'Friday' as DayName union all select 7 as DayId, 'Saturday' as DayName union all select  top 1 8 as DayId, 'None' as DayName from Mst_user ");

            cboSWOff.DataSource = dtswoff;
            cboSWOff.DataValueField = dtswoff.Columns[0].ToString();
            cboSWOff.DataTextField = dtswoff.Columns[1].ToString();
            cboSWOff.DataBind();
            #endregion

            #region  "displayAutoshift select list"
            // A check-box list of shift ids for auto-shift. The edit branch ticks the ids stored
            // in Auto_Shifts, and the save joins the ticked values back into a comma list.
            DataTable dtchkshift1 = TelreVo.BusinessObject.SelectMst_ShiftList();

            ChkAutoshift1.DataSource = dtchkshift1;
            ChkAutoshift1.DataTextField = dtchkshift1.Columns[1].ToString();
            ChkAutoshift1.DataValueField = dtchkshift1.Columns[0].ToString();
            ChkAutoshift1.DataBind();
            #endregion

            #region "Get values"

            // An employee id can be handed over through Session["empid"]. It is cleared first so
            // that the redirect does not loop, and the page reloads as ?RowId=<id> so that the
            // edit branch runs.
            if (Session["empid"] != null)
            {
                string strEmpid = Session["empid"].ToString();
                Session["empid"] = null;
                Response.Redirect("Employee.aspx?RowId=" + strEmpid.ToString());
                return;
            }

            #endregion

            #region "Edit Data"

            // RowId must be present and numeric. A missing value throws NullReferenceException on
            // ToString, and text fails Convert.ToInt32; neither is caught. A positive value loads
            // that employee, while 0 or less takes the else branch for a new record. The id is
            // converted to int before it is concatenated into the SELECT, so only digits reach the
            // SQL.
            if (Convert.ToInt32(Request.QueryString["RowId"].ToString()) > 0)
            {
                // Dates come back as text with style 103 (dd/mm/yyyy) to match the textboxes; for
                // example, 2024-03-25 becomes 25/03/2024. ReginDate is read without conversion.
                // ProfilePic is the stored photo blob, which is handled further down.
                DataTable dtuser = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "   SELECT TourAmt, adminnotification,EAddress,cardno1, WeekTimeZone,CONVERT(char(10),Validitystart,103) as Validitystart, CONVERT(char(10),Validityend,103) as Validityend, [EmpId],[pwd],convert(char(10),DateofBirth,103) as DateofBirth,[EmpName],[FatherName],[EmpCode],[CardNo],[CompanyId],[DeptId],[DesigId],[BranchId],[OTimePoliceId],convert(char(10),[DateofJoin],103) as  [DateofJoin],[ShiftId],[ReginDate],[SuperiourName],[ShiftType],[ShiftPatternId],[IsAutoShift],[Auto_Shifts],[FirstOffDay],[SecondOffDayType],[SecondOffDay],[HalfDayShiftId],[SecondWeekOffDays],[ShiftRemaindays],[CDays],convert(char(10),[ShiftStartDate],103) as [ShiftStartDate] ,[ShiftCode],[HalfDayShiftCode],[ImagePath],[EmailAddress],[Bsalary],PhoneNo,ProfilePic FROM [Mst_Employee]  WHERE   [EmpId] = " + Convert.ToInt32(Request.QueryString["RowId"].ToString()) + "");

                



                if (dtuser.Rows.Count > 0)
                {


                    try
                    {
                        // Only a trimmed "1" checks the box; the catch covers a missing
                        // adminnotification column.
                        Chknotification.Checked = dtuser.Rows[0]["adminnotification"].ToString().Trim() == "1" ? true : false;
                    }
                    catch
                    {

                    }
                    Txtvaliditystart.Text = dtuser.Rows[0]["Validitystart"].ToString();
                   

                    txtpcardno.Text = dtuser.Rows[0]["cardno1"].ToString();

                    txtaddress.Text = dtuser.Rows[0]["EAddress"].ToString();
                    Txtvalidityend.Text = dtuser.Rows[0]["Validityend"].ToString();
                    Txtempname.Text = dtuser.Rows[0]["EmpName"].ToString();
                    txtfartherhusname.Text = dtuser.Rows[0]["FatherName"].ToString();
                    // Removes the literal text "&nbsp" from the stored value before it is shown;
                    // TxtPhoneNo gets the same treatment below.
                    txtfartherhusname.Text = txtfartherhusname.Text.Replace("&nbsp", "");

                    Txtpaycode.Text = dtuser.Rows[0]["EmpCode"].ToString();
                    Txtcardno.Text = dtuser.Rows[0]["CardNo"].ToString();

                    TxtDOJ.Text = dtuser.Rows[0]["DateofJoin"].ToString();
                    // CDays is the rotation period in days. The matching radio button is checked
                    // for 1, 7, 15 or 30, the same numbers the RdDaily to RdMonthly handlers
                    // write. Any other value fills only the textbox.
                    ShiftDays.Text = dtuser.Rows[0]["cdays"].ToString();
                    if (dtuser.Rows[0]["cdays"].ToString() == "1") { RdDaily.Checked = true; }
                    if (dtuser.Rows[0]["cdays"].ToString() == "7") { RdWeekly.Checked = true; RdDaily.Checked = false; }
                    if (dtuser.Rows[0]["cdays"].ToString() == "15") { RdBreakMonthly.Checked = true; RdDaily.Checked = false; }
                    if (dtuser.Rows[0]["cdays"].ToString() == "30") { RdMonthly.Checked = true; RdDaily.Checked = false; }

                    if (Session["language"] == "Persian")
                    {
                        try
                        {
                            // The stored text is dd/MM/yyyy, and the slicing reorders it to
                            // MM/dd/yyyy before DateTime.Parse; for example, "25/03/2024" becomes
                            // "03/25/2024". If the parse or the conversion fails, the catch leaves
                            // TxtDOJ1 empty. The same pattern repeats below for the shift start
                            // date, the birth date and the resignation date.
                            DateTime dt = System.DateTime.Parse((TxtDOJ.Text.Substring(3, 2) + "/" + TxtDOJ.Text.Substring(0, 2) + "/" + TxtDOJ.Text.Substring(6, 4)).ToString());
                            TxtDOJ1.Text = Database.getPersianDate(dt);


                        }
                        catch (Exception ex)
                        {

                        }
                    }

                    txtshiftstartdate.Text = dtuser.Rows[0]["ShiftStartDate"].ToString();

                    if (Session["language"] == "Persian")
                    {
                        try
                        {


                            DateTime dt = System.DateTime.Parse((txtshiftstartdate.Text.Substring(3, 2) + "/" + txtshiftstartdate.Text.Substring(0, 2) + "/" + txtshiftstartdate.Text.Substring(6, 4)).ToString());
                            txtshiftstartdate1.Text = Database.getPersianDate(dt);

                        }
                        catch (Exception ex)
                        {

                        }
                    }


                    // The shift type text maps to the drop-down values that the save checks: Fixed
                    // is "1" and Rotational is "3". Any other text leaves the default selection.
                    if (dtuser.Rows[0]["ShiftType"].ToString().Trim() == "Fixed")
                    {
                        cboshifttype.SelectedValue = "1";
                    }

                    if (dtuser.Rows[0]["ShiftType"].ToString().Trim() == "Rotational")
                    {
                        cboshifttype.SelectedValue = "3";
                    }



                    #region  "Display User shiftList here"


                    TxtPhoneNo.Text = dtuser.Rows[0]["PhoneNo"].ToString().Trim();
                    TxtPhoneNo.Text = TxtPhoneNo.Text.Replace("&nbsp", "");


                    cbocompnayname.SelectedValue = dtuser.Rows[0]["CompanyId"].ToString();

                    txtDateofBirth.Text = dtuser.Rows[0]["DateofBirth"].ToString();

                    if (Session["language"] == "Persian")
                    {
                        try
                        {
                            DateTime dt = System.DateTime.Parse((txtDateofBirth.Text.Substring(3, 2) + "/" + txtDateofBirth.Text.Substring(0, 2) + "/" + txtDateofBirth.Text.Substring(6, 4)).ToString());
                            txtDateofBirth1.Text = Database.getPersianDate(dt);

                        }
                        catch (Exception ex)
                        {

                        }
                    }

                    cbodeptname.SelectedValue = dtuser.Rows[0]["DeptId"].ToString();
                    txtreginnationdate.Text = dtuser.Rows[0]["ReginDate"].ToString();

                    if (Session["language"] == "Persian")
                    {
                        try
                        {
                            DateTime dt = System.DateTime.Parse((txtreginnationdate.Text.Substring(3, 2) + "/" + txtreginnationdate.Text.Substring(0, 2) + "/" + txtreginnationdate.Text.Substring(6, 4)).ToString());
                            txtreginnationdate1.Text = Database.getPersianDate(dt);

                        }
                        catch (Exception ex)
                        {

                        }
                    }

                    shiftsdate = txtshiftstartdate.Text.Trim();

                    cbodesignation.SelectedValue = dtuser.Rows[0]["DesigId"].ToString();

                    cbobranchname.SelectedValue = dtuser.Rows[0]["BranchId"].ToString();

                    cboofficetimepolicy.SelectedValue = dtuser.Rows[0]["OTimePoliceId"].ToString();


                    if (dtuser.Rows[0]["EmailAddress"].ToString() != "0")
                    {
                        TxtEmailAddress.Text = dtuser.Rows[0]["EmailAddress"].ToString();

                    }
                    else
                    {
                        TxtEmailAddress.Text = "";

                    }

                    // A photo still held in the database is moved to a file. The blob is written
                    // to UserPhoto/<db>/<code>.Jpg and ProfilePic is then set to null, so later
                    // loads use the file. A DBNull column is not null, so the byte[] cast throws
                    // InvalidCastException, which the outer catch swallows. This step is skipped
                    // while an upload is pending in Database.Picdata.
                    if (Database.Picdata == null && dtuser.Rows[0]["ProfilePic"] != null)
                        try
                        {
                            byte[] imge = (byte[])dtuser.Rows[0]["ProfilePic"];
                            SqlConnectionStringBuilder conbuilder = new SqlConnectionStringBuilder(HttpContext.Current.Session["con"].ToString());

                            String databasename = conbuilder.InitialCatalog;

                            string path = GetUserPhotoPath(databasename, Txtpaycode.Text.Trim());
                            File.WriteAllBytes(path, imge);

                            output.Src = "~/UserPhoto/" + databasename + "/" + Txtpaycode.Text.Trim() + ".Jpg";

                            try
                            {
                                // The column is cleared only after the file write succeeds, so a
                                // failed write keeps the blob for the next load.
                                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "update mst_employee  set  ProfilePic=null where  EmpId = " + Convert.ToInt32(Request.QueryString["RowId"].ToString()) + "");
                            }
                            catch (Exception ex)
                            {
                                
                            }
                        }
                        catch (Exception ex)
                        {

                        }


                    SqlConnectionStringBuilder conbuilder1 = new SqlConnectionStringBuilder(HttpContext.Current.Session["con"].ToString());

                    String databasename1 = conbuilder1.InitialCatalog;

                    // Whatever happened above, the image source is reset to the file path, and it
                    // falls back to the stock profile icon when no file exists for this employee
                    // code.
                    output.Src = "~/UserPhoto/" + databasename1 + "/" + Txtpaycode.Text.Trim() + ".Jpg";
                    string strotpath = Server.MapPath("~/UserPhoto/" + databasename1 + "/" + Txtpaycode.Text.Trim() + ".Jpg");//this get the full directory path


                    if (!System.IO.File.Exists(strotpath))
                    {
                        output.Src = "~/images/profile-icon.png";
                    }



                    // FirstOffDay is stored as a day name and matched by text. When no item has
                    // that text, FindByText gives null, IndexOf returns -1 and the selection is
                    // cleared.
                    cboFWOff.SelectedIndex = cboFWOff.Items.IndexOf(cboFWOff.Items.FindByText(dtuser.Rows[0]["FirstOffDay"].ToString().Trim()));
                    // The second-off type text maps to list values: None is 1, Half is 2 and Full
                    // is 3. cboSWOtype_SelectedIndexChanged shows the half-day shift only for
                    // value 2.
                    if (dtuser.Rows[0]["SecondOffDayType"].ToString().Trim() == "None")
                    {
                        cboSWOtype.SelectedValue = "1";
                    }
                    if (dtuser.Rows[0]["SecondOffDayType"].ToString().Trim() == "Half")
                    {
                        cboSWOtype.SelectedValue = "2";
                    }
                    if (dtuser.Rows[0]["SecondOffDayType"].ToString().Trim() == "Full")
                    {
                        cboSWOtype.SelectedValue = "3";
                    }

                    cboshiftname.SelectedValue = dtuser.Rows[0]["ShiftId"].ToString();




                    cboSWOff.SelectedValue = dtuser.Rows[0]["SecondOffDay"].ToString();

                    cbohalfdayshift.SelectedValue = dtuser.Rows[0]["HalfDayShiftId"].ToString();


                    // Day names map to the ids of the day list, from Sunday=1 to Friday=6, with
                    // None=8. Saturday is selected by position instead; index 6 is the seventh
                    // item.
                    if (dtuser.Rows[0]["SecondOffDay"].ToString().Trim() == "Sunday")
                    {
                        cboSWOff.SelectedValue = "1";
                    }
                    if (dtuser.Rows[0]["SecondOffDay"].ToString().Trim() == "Monday")
                    {
                        cboSWOff.SelectedValue = "2";
                    }
                    if (dtuser.Rows[0]["SecondOffDay"].ToString().Trim() == "Tuesday")
                    {
                        cboSWOff.SelectedValue = "3";
                    }
                    if (dtuser.Rows[0]["SecondOffDay"].ToString().Trim() == "Wednesday")
                    {
                        cboSWOff.SelectedValue = "4";
                    }
                    if (dtuser.Rows[0]["SecondOffDay"].ToString().Trim() == "Thursday")
                    {
                        cboSWOff.SelectedValue = "5";
                    }
                    if (dtuser.Rows[0]["SecondOffDay"].ToString().Trim() == "Friday")
                    {
                        cboSWOff.SelectedValue = "6";
                    }
                    if (dtuser.Rows[0]["SecondOffDay"].ToString().Trim() == "Saturday")
                    {
                        cboSWOff.SelectedIndex = 6;
                    }

                    if (dtuser.Rows[0]["SecondOffDay"].ToString().Trim() == "None")
                    {
                        cboSWOff.SelectedValue = "8";
                    }

                    // IsAutoShift comes back from the bit column as "True" or "False".
                    // Convert.ToBoolean throws on any other text, such as the empty string a NULL
                    // produces.
                    ChkAutoshift.Checked = Convert.ToBoolean(dtuser.Rows[0]["IsAutoShift"].ToString());

                    if (!dtuser.Rows[0]["ShiftPatternId"].ToString().Trim().Equals(""))
                    {
                        // ShiftPatternId holds the rotational roster as comma-terminated shift
                        // codes, e.g. "A,B,C,", the same format btnadd_Click builds. The save
                        // requires it to be non-empty when the shift type is 3.
                        lblshiftorder.Text = dtuser.Rows[0]["ShiftPatternId"].ToString() ?? "";

                    }
                    #endregion
                }
                string[] swdays = null;
                // SecondWeekOffDays holds numbers 1 to 5 that match chksw1 to chksw5; for example,
                // "1,3" ticks chksw1 and chksw3. The inner catch skips pieces that fail to parse,
                // such as the empty piece after a trailing comma in "1,3,". Numbers outside 1 to 5
                // match no case.
                if (dtuser.Rows.Count > 0 && !dtuser.Rows[0]["SecondWeekOffDays"].ToString().Trim().Equals(""))
                {
                    string strswdays = dtuser.Rows[0]["SecondWeekOffDays"].ToString().Trim();
                    strswdays = strswdays.Trim();
                    swdays = strswdays.Split(new Char[] { ',' });

                    for (int i = 0; i <= swdays.Length - 1; i++)
                    {
                        try
                        {
                            int j = Int32.Parse(swdays[i].ToString());
                            switch (j)
                            {
                                case 1:
                                    chksw1.Checked = true;
                                    break;
                                case 2:
                                    chksw2.Checked = true;
                                    break;
                                case 3:
                                    chksw3.Checked = true;
                                    break;
                                case 4:
                                    chksw4.Checked = true;
                                    break;
                                case 5:
                                    chksw5.Checked = true;
                                    break;

                            }
                        }
                        catch (Exception Ex)
                        {

                        }
                    }
                }
                // Auto_Shifts is a comma list of shift ids, e.g. "2,5", and each id ticks every
                // list item whose value equals it. Unlike the week parsing above, a non-numeric
                // piece here is not caught and stops Page_Load.
                if (dtuser.Rows.Count > 0 && Convert.ToBoolean(dtuser.Rows[0]["IsAutoShift"]))
                {

                
                string[] strchkshift = null;
                if (!dtuser.Rows[0]["Auto_Shifts"].ToString().Trim().Equals(""))
                {
                    string strchkshift1 = dtuser.Rows[0]["Auto_Shifts"].ToString();


                    char[] splitter1 = { ',' };
                    foreach (string folder in strchkshift1.Split(splitter1))
                    {
                        int j = int.Parse(folder.ToString());

                        for (int i = 0; i < ChkAutoshift1.Items.Count; i++)
                        {
                            if (j == int.Parse(ChkAutoshift1.Items[i].Value))
                            {

                                ChkAutoshift1.Items[i].Selected = true;
                            }
                        }

                    }
                }

                }
            }
            #endregion
            else
            {
                // For a new record, the first shift in the list is selected, so calling the change
                // handler directly copies that shift's weekly-off defaults into the form. The
                // handler ignores sender and e, so passing null is fine.
                cboshiftname_SelectedIndexChanged(null,null);
            }
        }
    }

    protected void txtComEmail_TextChanged(object sender, EventArgs e)
    {

    }
    protected void txtpassword_TextChanged(object sender, EventArgs e)
    {

    }
    protected void cbodesignation_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    public byte[] imageToByteArray(System.Drawing.Image imageIn)
    {
        MemoryStream ms = new MemoryStream();
        imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
        return ms.ToArray();
    }

    /// <summary>
    /// Saves the form. An optional photo is read first, then the guard checks run, and the first
    /// one that fails shows an alert and stops the save. EmpId from RowId picks the path: 0 inserts
    /// and then patches extra columns by the highest EmpId, while any other value updates that row
    /// and patches the same columns by EmpId. The notification flag and the result code are handled
    /// last, and then the user goes to EmployeeList.aspx.
    /// </summary>
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        // Clearing Imagename first stops Page_Load from showing an old upload preview after this
        // request.
        Session["Imagename"] = null;

        chkactiveAccess.Visible = true;

        // Both branches assign 1, so the value written to WeekTimeZone5 later is 1 whether or not
        // the box is checked.
        int chkactiveAccess11 = 1;
        if (chkactiveAccess.Checked)
        {
            chkactiveAccess11 = 1;
        }
        else
        {
            chkactiveAccess11 = 1;
        }



        if (myfile.HasFile)
        {
            try
            {

                string imgname = Path.GetFileName(myfile.PostedFile.FileName);
                string imgexe = Path.GetExtension(imgname);

                // The extension test is case-sensitive on the listed spellings, so ".png" and
                // ".PNG" pass, while ".Png" or ".bmp" gets the unsupported-format message. The
                // save carries on after that message.
                if ((imgexe == ".png") || (imgexe == ".jpg") || (imgexe == ".jpeg") || (imgexe == ".PNG") || (imgexe == ".JPG") || (imgexe == ".JPEG") || (imgexe == ".gif") || (imgexe == ".GIF") || (imgexe == ".jpg"))
                {

                    HttpPostedFile filePoster = myfile.PostedFile;
                    int fileSize = filePoster.ContentLength;

                    // ContentLength is in bytes. Anything over 20000 stops the whole save, not
                    // just the photo; for example, a 25,000-byte JPEG stops here with nothing
                    // written.
                    if (fileSize > 20000)
                    {
                        string csname1 = "<script> alert('" + "File Size to to Big (Size will be less then 20 KB)" + "')</script>";

                        this.Page.RegisterStartupScript("vv", csname1);
                        return;
                    }


                    Stream streamImage = myfile.PostedFile.InputStream;
                    BinaryReader readBinary = new BinaryReader(streamImage);

                    byte[] bytes = readBinary.ReadBytes((int)streamImage.Length);
                    // The bytes wait in Database.Picdata until the file write after the insert or
                    // update. The preview uses a data URI, so nothing touches the disk before the
                    // record is saved.
                    Database.Picdata = bytes;
                    
                    string data64  = Convert.ToBase64String(bytes, 0, bytes.Length);
                    output1.ImageUrl = "data:image/jpeg;base64," + data64;




                }
                else
                {
                    Response.Write("<script>alert('unsupported format of photo file');</script>");
                }
            }
            catch (Exception ex)
            {
                // An error while reading the upload is shown in an alert, and the save continues
                // without a new photo.
                Response.Write("<script>alert('" + ex.Message + "');</script>");
            }


        }

        // The record needs a company, a branch, a shift and a time policy, and each list comes
        // from the database. An empty list means that master data is missing, so the save stops
        // with an alert naming what to create.
        if (cbocompnayname.Items.Count == 0)
        {
            string csname11 = "<script> alert('Message:  Create Company  First')</script>";

            this.Page.RegisterStartupScript("vv", csname11);
            return;
        }

        if (cbobranchname.Items.Count == 0)
        {
            string csname11 = "<script> alert('Message:  Create Branch  First')</script>";

            this.Page.RegisterStartupScript("vv", csname11);
            return;
        }
        if (cboshiftname.Items.Count == 0)
        {
            string csname11 = "<script> alert('Message:  Create Shift First')</script>";

            this.Page.RegisterStartupScript("vv", csname11);
            return;
        }
        if (cboofficetimepolicy.Items.Count == 0)
        {
            string csname11 = "<script> alert('Message:  Create Employee Time Policy First')</script>";

            this.Page.RegisterStartupScript("vv", csname11);
            return;
        }

        int q = 0;
        string strchkshiftids = "";
        string strswdays = "";
        string strshiftp1 = "";
        // doj1 keeps its 1900/01/01 default when both joining-date boxes are empty or when the
        // Persian conversion fails.
        string doj1 = "1900/01/01";


        // Card numbers shorter than eight characters are rejected, so "1234567" fails and
        // "00001234" passes. Only the length is checked here; the device handlers later call
        // int.Parse on the same text.
        if (Txtcardno.Text.Length < 8)
        {
            string csname11 = "<script> alert('Message: Required Eight Digit in Employee Biometrics Code')</script>";

            this.Page.RegisterStartupScript("vv", csname11);
            return;
        }

        // A rotational shift (value 3) needs a roster built with btnadd_Click first; otherwise the
        // save stops.
        if ((cboshifttype.Text.Trim() == "3") && (lblshiftorder.Text == ""))
        {

            string csname11 = "<script> alert('Message: Please Create Roaster First')</script>";

            this.Page.RegisterStartupScript("vv", csname11);
            return;
        }
        // The default effective date is today as year/month/day with no zero padding; for example,
        // 5 March 2025 gives "2025/3/5". It is replaced when a shift start date is entered.
        string strshifteffectivedate = DateTime.Today.Year + "/" + DateTime.Today.Month + "/" + DateTime.Today.Day; 
        int EmpId = Convert.ToInt32(Request.QueryString["RowId"].ToString());

        if (strshiftp1 == "")
        {
            strshiftp1 = "";
        }
        else
        {
            strshiftp1 = lblshiftorder.Text.ToString().Remove(lblshiftorder.Text.Length - 1, 1);
        }

        // Gregorian input in dd/MM/yyyy is reordered to yyyy/MM/dd; for example, "25/03/2024"
        // becomes "2024/03/25". Persian input is expected as yyyy/MM/dd with one-character
        // separators. Characters 0-3, 5-6 and 8-9 go to Database.getEnglishDate with an MM/dd/yyyy
        // output format.
        if ((!TxtDOJ.Text.ToString().Trim().Equals("")) || (!TxtDOJ1.Text.ToString().Trim().Equals("")))
        {
            if (Session["language"] == "Persian")
            {
                try
                {

                    doj1 = Database.getEnglishDate(TxtDOJ1.Text.Substring(0, 4), TxtDOJ1.Text.Substring(5, 2), TxtDOJ1.Text.Substring(8, 2), "MM/dd/yyyy");

                }
                catch (Exception Ex)
                {

                }

            }
            else
            {
                doj1 = TxtDOJ.Text.Substring(6, 4) + "/" + TxtDOJ.Text.Substring(3, 2) + "/" + TxtDOJ.Text.Substring(0, 2);
            }


        }

        // The shift start date is converted the same way. These conversions are not inside a try
        // block, so text that is too short throws out of the handler.
        if ((!txtshiftstartdate.Text.ToString().Trim().Equals("")) || (!txtshiftstartdate1.Text.ToString().Trim().Equals("")))
        {
            if (Session["language"] == "Persian")
            {


                strshifteffectivedate = Database.getEnglishDate(txtshiftstartdate1.Text.Substring(0, 4), txtshiftstartdate1.Text.Substring(5, 2), txtshiftstartdate1.Text.Substring(8, 2), "MM/dd/yyyy");

            }
            else
            {
                strshifteffectivedate = txtshiftstartdate.Text.Substring(6, 4) + "/" + txtshiftstartdate.Text.Substring(3, 2) + "/" + txtshiftstartdate.Text.Substring(0, 2);
            }


        }
        // Ticked shift ids are joined only when auto-shift is on. For example, items 2 and 4 give
        // "2,4,", and the trailing comma is cut to leave "2,4"; when auto-shift is off, an empty
        // string is saved.
        if (ChkAutoshift.Checked == true)
        {

            for (int i = 0; i < ChkAutoshift1.Items.Count; i++)
            {
                if (ChkAutoshift1.Items[i].Selected == true)
                {

                    strchkshiftids = strchkshiftids + ChkAutoshift1.Items[i].Value.ToString() + ',';
                }
            }

            if (strchkshiftids.Length > 0)
            {
                strchkshiftids = strchkshiftids.Remove(strchkshiftids.Length - 1, 1);
            }

        }

        // Each ticked week number is appended with a comma, and the trailing comma is cut only in
        // the chksw5 branch. So ticking 1 and 5 gives "1,5", while ticking 1 and 3 gives "1,3,".
        // Page_Load's parser skips the empty piece either way.
        if (chksw1.Checked == true)
        {

            strswdays = "1" + ",";
        }
        if (chksw2.Checked == true)
        {

            strswdays = strswdays + "2" + ",";
        }
        if (chksw3.Checked == true)
        {

            strswdays = strswdays + "3" + ",";
        }
        if (chksw4.Checked == true)
        {

            strswdays = strswdays + "4" + ",";
        }
        if (chksw5.Checked == true)
        {

            strswdays = strswdays + "5" + ",";
            strswdays = strswdays.Remove(strswdays.Length - 1, 1);
        }


        // EmpId 0 means the page was opened for a new employee.
        if (EmpId == 0)
        {


            try
            {

                // Blank rotation days become 0 so that Convert.ToInt32 in the insert call does not
                // fail; ShiftRemainDays gets no such default.
                if (ShiftDays.Text == "")
                {
                    ShiftDays.Text = "0";
                }


                // E-mail text of one or two characters is treated as absent and saved as empty.
                if (TxtEmailAddress.Text.Length < 3)
                {
                    TxtEmailAddress.Text = "";
                }
 q = TelreVo.BusinessObject.Insertmst_employee(Txtempname.Text.ToString().Trim(), txtfartherhusname.Text.ToString().Trim(), Txtpaycode.Text.ToString().Trim(), Txtpaycode.Text.ToString().Trim(), Txtcardno.Text.ToString().Trim(), int.Parse(cbocompnayname.SelectedValue.ToString().Trim()), int.Parse(cbodeptname.SelectedValue.ToString().Trim()), int.Parse(cbodesignation.SelectedValue.ToString().Trim()), int.Parse(cbobranchname.SelectedValue.ToString()), int.Parse(cboofficetimepolicy.SelectedValue.ToString()), doj1.Trim(), int.Parse(cboshiftname.SelectedValue.ToString()), cboshifttype.SelectedItem.Text.ToString().Trim(), lblshiftorder.Text.Trim(), 1, ChkAutoshift.Checked, strchkshiftids, cboFWOff.SelectedItem.Text.ToString().Trim(), cboSWOtype.SelectedItem.Text.Trim(), cboSWOff.SelectedItem.Text.Trim(), int.Parse(cbohalfdayshift.SelectedValue.ToString().Trim()), strswdays.Trim(), Convert.ToInt32(ShiftRemainDays.Text), Convert.ToInt32(ShiftDays.Text), strshifteffectivedate.Trim(), cboshiftname.SelectedItem.Text.Trim(), cbohalfdayshift.SelectedItem.Text.Trim(), imgpath, Convert.ToInt32(Session["uid"].ToString()), TxtEmailAddress.Text.Trim(),TxtLeaveOpeningBalance.Text.Trim()); 
                // The new record's id is taken as the highest EmpId in the table after the insert.
                // All the patches below target that id. EmpId itself is set only when the insert
                // returns 0, and the notification update near the end uses EmpId.
                DataTable dtempid = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select isnull(Max(EMpid),0) as empid from dbo.mst_employee");
                
                
            Session["Imagename"] = null;
                if (dtempid.Rows.Count > 0)
                {
                    if (q == 0)
                    {
                        EmpId = Int32.Parse(dtempid.Rows[0]["Empid"].ToString());
                    }

                    try
                    {
                        if (Session["language"] == "Persian")
                        {

                            // For Persian, the birth date is first converted into txtDateofBirth
                            // as dd/MM/yyyy, so the slicing that follows works the same for both
                            // languages; for example, "25/03/1990" is stored as "1990/03/25".
                            // Missing or short text throws, and the catch skips the birth date.
                            txtDateofBirth.Text = Database.getEnglishDate(txtDateofBirth1.Text.Substring(0, 4), txtDateofBirth1.Text.Substring(5, 2), txtDateofBirth1.Text.Substring(8, 2), "dd/MM/yyyy");


                        }

                        string datestr = txtDateofBirth.Text.Substring(6, 4) + "/" + txtDateofBirth.Text.Substring(3, 2) + "/" + txtDateofBirth.Text.Substring(0, 2);

                        // Only the date goes in as a parameter; the id is an int taken from the
                        // query result and concatenated as digits.
                        ExecuteParameterizedText("Update Dbo.Mst_Employee  Set DateofBirth=@DateofBirth WHere Empid=" + Int32.Parse(dtempid.Rows[0]["Empid"].ToString()) + "", new SqlParameter("@DateofBirth", datestr));



                    }
                    catch (Exception ex)
                    {

                    }

                    // A phone number is saved only when it is longer than eight characters;
                    // shorter text leaves the column unchanged.
                    if (TxtPhoneNo.Text.Length > 8)
                    {
                        ExecuteParameterizedText("Update Dbo.Mst_Employee  Set PhoneNo=@PhoneNo WHere Empid=" + Int32.Parse(dtempid.Rows[0]["Empid"].ToString()) + "", new SqlParameter("@PhoneNo", TxtPhoneNo.Text));

                    }

                    // && binds tighter than ||, so the test passes when both Gregorian validity
                    // boxes are filled or when both Persian ones are.
                    if (Txtvalidityend.Text !="" && Txtvaliditystart.Text!="" || (Txtvaliditystart1.Text !="" && Txtvalidityend1.Text != ""))
                    {
                        string strvaliditystart ="";
                        string strvalidityend = "";
                        if (Session["language"] == "Persian")
                        {
                            strvaliditystart = Database.getEnglishDate(Txtvaliditystart1.Text.Substring(0, 4), Txtvaliditystart1.Text.Substring(5, 2), Txtvaliditystart1.Text.Substring(8, 2), "MM/dd/yyyy");
                            strvalidityend = Database.getEnglishDate(Txtvalidityend1.Text.Substring(0, 4), Txtvalidityend1.Text.Substring(5, 2), Txtvalidityend1.Text.Substring(8, 2), "MM/dd/yyyy");
                        }
                        else
                        {
                            strvaliditystart = Txtvaliditystart.Text.Substring(6, 4) + "/" + Txtvaliditystart.Text.Substring(3, 2) + "/" + Txtvaliditystart.Text.Substring(0, 2);
                            strvalidityend = Txtvalidityend.Text.Substring(6, 4) + "/" + Txtvalidityend.Text.Substring(3, 2) + "/" + Txtvalidityend.Text.Substring(0, 2);
                        }
                        try
                        {
                            // The four week time-zone drop-downs must hold integers. If int.Parse
                            // fails, the empty catch drops the whole update, validity dates
                            // included.
                            ExecuteParameterizedText("update   Mst_employee   set   weektimeZone=@WeekZone,weektimeZone2=@WeekZone2,weektimeZone3=@WeekZone3,weektimeZone4=@WeekZone4  ,Validitystart=@Validitystart , Validityend=@Validityend where empid=" + Int32.Parse(dtempid.Rows[0]["Empid"].ToString()) + "",
                                new SqlParameter("@WeekZone", int.Parse(cboWeekZone.Text.Trim())),
                                new SqlParameter("@WeekZone2", int.Parse(cboWeekZone2.Text.Trim())),
                                new SqlParameter("@WeekZone3", int.Parse(cboWeekZone3.Text.Trim())),
                                new SqlParameter("@WeekZone4", int.Parse(cboWeekZone4.Text.Trim())),
                                new SqlParameter("@Validitystart", strvaliditystart.Trim()),
                                new SqlParameter("@Validityend", strvalidityend.Trim()));

                        


                        }
                        catch (Exception ex)
                        {

                        }

                    }
                    try
                    {
                        // EAddress and the second card number are always written, even when they
                        // are empty. chkactiveAccess11 is an int local, so it is concatenated
                        // directly.
                        ExecuteParameterizedText("update   Mst_employee   set  EAddress=@EAddress,cardno1=@cardno1 ,WeekTimeZone5=" + chkactiveAccess11 + "  where empid=" + Int32.Parse(dtempid.Rows[0]["Empid"].ToString()) + "",
                            new SqlParameter("@EAddress", txtaddress.Text.Trim()),
                            new SqlParameter("@cardno1", txtpcardno.Text.Trim()));
                        

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // When no photo was uploaded, Picdata is null, the Length read throws, and
                        // the catch resets the pending state. An uploaded photo is written as
                        // <code>.Jpg, replacing any earlier file, and Picdata is cleared so that a
                        // later save does not reuse it.
                        if (Database.Picdata.Length > 0)
                        {
                            SqlConnectionStringBuilder conbuilder = new SqlConnectionStringBuilder(HttpContext.Current.Session["con"].ToString());

                            String databasename = conbuilder.InitialCatalog;

                            string path = GetUserPhotoPath(databasename, Txtpaycode.Text.Trim());
                            File.WriteAllBytes(path, Database.Picdata);
                        }
                        Database.Picdata = null;

                    }
                    catch (Exception ex)
                    {
                        Database.Picdata = null;

                        Session["Imagename"] = null;

                    }


                    // Builds the duty register for the new employee for today only. DateTime.Parse
                    // of ToShortDateString gives today at midnight, which is used for both the
                    // start and the end.
                    AttendanceCalculation.GenerateDutyRegisterforMonth(double.Parse(dtempid.Rows[0]["Empid"].ToString()), System.DateTime.Parse(System.DateTime.Now.ToShortDateString()), System.DateTime.Parse(System.DateTime.Now.ToShortDateString()), HttpContext.Current.Session["con"].ToString());
                }
            }
            catch (Exception ex)
            {
                // Any failure in the insert, or in a step without its own try, ends up here. After
                // the alert, execution still continues to the notification update and the
                // redirect.
                string csname123 = "<script> alert('Message: Please check your input')</script>";

                this.Page.RegisterStartupScript("vv", csname123);
            }


        }
        else
        {
            // For Persian, the resignation date is converted into txtreginnationdate as
            // dd/MM/yyyy. A conversion failure blanks it, and the code below treats that as not
            // resigned.
            if (Session["language"] == "Persian")
            {
                try
                {
                    txtreginnationdate.Text = Database.getEnglishDate(txtreginnationdate1.Text.Substring(0, 4), txtreginnationdate1.Text.Substring(5, 2), txtreginnationdate1.Text.Substring(8, 2), "dd/MM/yyyy");

                }
                catch (Exception Ex)
                {
                    txtreginnationdate.Text = "";
                }
            }



            try
            {
                // Counts the rows that share this card number or employee code. The save is
                // refused only when more than two rows match.
                DataTable dtcardno = ExecuteParameterizedDataTable("select CardNo from  mst_employee  Where CardNo=@CardNo  or  empcode=@EmpCode ",
                    new SqlParameter("@CardNo", Txtcardno.Text.Trim()),
                    new SqlParameter("@EmpCode", Txtpaycode.Text.Trim()));

                if (dtcardno.Rows.Count >2)
                {
                    string csname1 = "<script> alert('Message: This Cardno OR Empcode Already Used')</script>";

                    this.Page.RegisterStartupScript("vv", csname1);
                    return;
                }


                // The update routine receives the raw TxtDOJ text as well as the converted doj1.
                // Its return value goes into q, which is checked at the end.
                q = TelreVo.BusinessObject.Updatemst_employee(Txtempname.Text.ToString().Trim(), txtfartherhusname.Text.ToString().Trim(), Txtpaycode.Text.ToString().Trim(), TxtDOJ.Text, Txtcardno.Text.ToString().Trim(), int.Parse(cbocompnayname.SelectedValue.ToString()), int.Parse(cbodeptname.SelectedValue.ToString()), int.Parse(cbodesignation.SelectedValue.ToString()), int.Parse(cbobranchname.SelectedValue.ToString()), int.Parse(cboofficetimepolicy.SelectedValue.ToString()), doj1, int.Parse(cboshiftname.SelectedValue.ToString().Trim()), cboshifttype.SelectedItem.Text.ToString().Trim(), lblshiftorder.Text.Trim(), 1, ChkAutoshift.Checked, strchkshiftids.Trim(), cboFWOff.SelectedItem.Text.ToString().Trim(), cboSWOtype.SelectedItem.Text.Trim(), cboSWOff.SelectedItem.Text.Trim(), int.Parse(cbohalfdayshift.SelectedValue.ToString().Trim()), strswdays.Trim(), Convert.ToInt32(ShiftRemainDays.Text),Convert.ToInt32(ShiftDays.Text.Trim()), strshifteffectivedate.Trim(), cboshiftname.SelectedItem.Text.Trim(), cbohalfdayshift.SelectedItem.Text.Trim(), imgpath, EmpId, TxtEmailAddress.Text.Trim(),TxtLeaveOpeningBalance.Text.Trim());

                try
                {
                    if (Database.Picdata.Length > 0)
                    {


                        SqlConnectionStringBuilder conbuilder = new SqlConnectionStringBuilder(HttpContext.Current.Session["con"].ToString());

                        String databasename = conbuilder.InitialCatalog;

                        string path = GetUserPhotoPath(databasename, Txtpaycode.Text.Trim());
                        File.WriteAllBytes(path, Database.Picdata);

                      }
                    // Picdata and Imagename are reset whether or not a file was written, so each
                    // upload is used by one save at most.
                    Database.Picdata = null;
                    Session["Imagename"] = null;
                }
                catch (Exception ex)
                {
                    Database.Picdata = null;
                    Session["Imagename"] = null;
                }

                

                // Resignation text longer than one character sets ReginDate and marks the employee
                // inactive (active=0). Empty text clears ReginDate and sets active=1.
                if (txtreginnationdate.Text.Length > 1)
                {


                    ExecuteParameterizedText("update dbo.mst_employee  Set ReginDate=@ReginDate ,active=0 where  empid=" + EmpId + "", new SqlParameter("@ReginDate", txtreginnationdate.Text.Trim()));

                }
                else
                {
                    Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "update dbo.mst_employee  Set ReginDate='' ,active=1 where  empid=" + EmpId + "");

                }
                try
                {

                    if (Session["language"] == "Persian")
                    {
                        txtDateofBirth.Text = Database.getEnglishDate(txtDateofBirth1.Text.Substring(0, 4), txtDateofBirth1.Text.Substring(5, 2), txtDateofBirth1.Text.Substring(8, 2), "dd/MM/yyyy");


                    }


                    // Birth-date handling matches the insert path, but here the row is chosen by
                    // EmpId from the query string.
                    string datestr = txtDateofBirth.Text.Substring(6, 4) + "/" + txtDateofBirth.Text.Substring(3, 2) + "/" + txtDateofBirth.Text.Substring(0, 2);

                    ExecuteParameterizedText("Update Dbo.Mst_Employee  Set DateofBirth=@DateofBirth WHere Empid=" + EmpId + "", new SqlParameter("@DateofBirth", datestr));

                }
                catch (Exception ex)
                {


                }

                if (TxtPhoneNo.Text.Length > 8)
                {
                    ExecuteParameterizedText("Update Dbo.Mst_Employee  Set PhoneNo=@PhoneNo WHere Empid=" + EmpId + "", new SqlParameter("@PhoneNo", TxtPhoneNo.Text));

                }



                if (Txtvalidityend.Text != "" && Txtvaliditystart.Text != "" || (Txtvaliditystart1.Text != "" && Txtvalidityend1.Text != ""))
                {
                    
                    // On this path the date conversions sit inside the try, so a malformed
                    // validity date drops the time-zone and validity update while the rest of the
                    // save continues.
                    try
                    {
                        string strvaliditystart = "";
                        string strvalidityend = "";
                        if (Session["language"] == "Persian")
                        {
                            strvaliditystart = Database.getEnglishDate(Txtvaliditystart1.Text.Substring(0, 4), Txtvaliditystart1.Text.Substring(5, 2), Txtvaliditystart1.Text.Substring(8, 2), "MM/dd/yyyy");
                            strvalidityend = Database.getEnglishDate(Txtvalidityend1.Text.Substring(0, 4), Txtvalidityend1.Text.Substring(5, 2), Txtvalidityend1.Text.Substring(8, 2), "MM/dd/yyyy");
                        }
                        else
                        {
                            strvaliditystart = Txtvaliditystart.Text.Substring(6, 4) + "/" + Txtvaliditystart.Text.Substring(3, 2) + "/" + Txtvaliditystart.Text.Substring(0, 2);
                            strvalidityend = Txtvalidityend.Text.Substring(6, 4) + "/" + Txtvalidityend.Text.Substring(3, 2) + "/" + Txtvalidityend.Text.Substring(0, 2);
                        }
                        ExecuteParameterizedText("update   Mst_employee   set  weektimeZone=@WeekZone,weektimeZone2=@WeekZone2,weektimeZone3=@WeekZone3,weektimeZone4=@WeekZone4  ,Validitystart=@Validitystart , Validityend=@Validityend where empid=" + EmpId + "",
                            new SqlParameter("@WeekZone", int.Parse(cboWeekZone.Text.Trim())),
                            new SqlParameter("@WeekZone2", int.Parse(cboWeekZone2.Text.Trim())),
                            new SqlParameter("@WeekZone3", int.Parse(cboWeekZone3.Text.Trim())),
                            new SqlParameter("@WeekZone4", int.Parse(cboWeekZone4.Text.Trim())),
                            new SqlParameter("@Validitystart", strvaliditystart.Trim()),
                            new SqlParameter("@Validityend", strvalidityend.Trim()));
                      

                    }
                    catch (Exception ex)
                    {

                    }

                }


                try
                {
                    ExecuteParameterizedText("update   Mst_employee   set  EAddress=@EAddress,cardno1=@cardno1 ,WeekTimeZone5=" + chkactiveAccess11 + " where empid=" + EmpId + "",
                        new SqlParameter("@EAddress", txtaddress.Text.Trim()),
                        new SqlParameter("@cardno1", txtpcardno.Text.Trim()));

                }
                catch (Exception ex)
                {

                }

                string strfromshidate = "12/31/" + txtshiftstartdate.Text.Substring(6, 4);
                string strtoshiftdate = txtshiftstartdate.Text.Substring(3, 2) + "/" + txtshiftstartdate.Text.Substring(0, 2) + "/" + txtshiftstartdate.Text.Substring(6, 4);

            }
                
            
            catch (Exception ex)
            {
                // A failure anywhere in the update path shows an alert and returns without the
                // notification update or the redirect, so the user stays on the form.
                string csname12 = "<script> alert('Message: Please check your input')</script>";
                this.Page.RegisterStartupScript("vv", csname12);
                System.Threading.Thread.Sleep(200);
                return;
            }



        }

        // adminnotification is written as 1 or 0 by EmpId after either path; for a new record,
        // EmpId holds the new id only when the insert returned 0.
        try
        {

            if (Chknotification.Checked == true)
            {
                string strnotification = "Update mst_employee set adminnotification=1  where empid=" + EmpId + "";
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), strnotification);
            }
            else
            {
                string strnotification1 = "Update dbo.mst_employee set adminnotification=0  where empid=" + EmpId + "";
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), strnotification1);
            }
        }
        catch (Exception ex)
        {

        }
        // q is the code returned by the insert or update routine. -1 gives an 'already exists'
        // alert and 9 a query-error alert, and both keep the user on the page; any other value is
        // treated as success.
        if (q == -1)
        {
            string csname12 = "<script> alert('Message: This Record Alaready Exist')</script>";
            this.Page.RegisterStartupScript("vv", csname12);
            return;
        }

        if (q == 9)
        {
            string csname12 = "<script> alert('Message: Error In Executing Query')</script>";
            this.Page.RegisterStartupScript("vv", csname12);
            return;
        }


        
        string csname1234 = "<script> alert('Message: Your Record Successfully Saved')</script>";
        this.Page.RegisterStartupScript("vv", csname1234);







        Response.Redirect("EmployeeList.aspx");
    }



    /// <summary>
    /// If no shift start date is set, the joining date is copied into it. The panels follow the
    /// shift type text: Rotational shows Panel1 only, Fixed shows Panel2 only, and Ignore hides
    /// both. Any other text leaves the panels as they were.
    /// </summary>
    protected void cboshifttype_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (txtshiftstartdate.Text.Length <= 0)
        {
            txtshiftstartdate.Text = TxtDOJ.Text;
        }


        if (cboshifttype.SelectedItem.Text == "Fixed")
        {
            Panel1.Visible = false;
            Panel2.Visible = true;

        }

        if (cboshifttype.SelectedItem.Text == "Rotational")
        {
            Panel1.Visible = true;
            Panel2.Visible = false;

        }

        if (cboshifttype.SelectedItem.Text == "Ignore")
        {
            Panel1.Visible = false;
            Panel2.Visible = false;

        }




    }
    /// <summary>
    /// Copies a shift's weekly-off defaults into the form, finding the shift by its code, which is
    /// the drop-down text. Day and type names map to list values the same way as in Page_Load. Week
    /// check boxes are only ever ticked here, never cleared, so boxes left ticked from an earlier
    /// selection stay ticked.
    /// </summary>
    protected void cboshiftname_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            DataTable dt1 = ExecuteParameterizedDataTable("Select FirstOffDay,SecondOffDaytype,SecondOffDay,HalfDayShiftID,SecondWeekOffDays from Mst_shift where shiftcode=@ShiftCode ", new SqlParameter("@ShiftCode", cboshiftname.SelectedItem.Text.Trim()));



            if (dt1.Rows.Count > 0)
            {
                cboFWOff.SelectedIndex = cboFWOff.Items.IndexOf(cboFWOff.Items.FindByText(dt1.Rows[0]["FirstOffDay"].ToString().Trim()));
                if (dt1.Rows[0]["SecondOffDayType"].ToString().Trim() == "None")
                {
                    cboSWOtype.SelectedValue = "1";
                }
                if (dt1.Rows[0]["SecondOffDayType"].ToString().Trim() == "Half")
                {
                    cboSWOtype.SelectedValue = "2";
                }
                if (dt1.Rows[0]["SecondOffDayType"].ToString().Trim() == "Full")
                {
                    cboSWOtype.SelectedValue = "3";
                }

                cbohalfdayshift.SelectedValue = dt1.Rows[0]["HalfDayShiftId"].ToString();

                if (dt1.Rows[0]["SecondOffDay"].ToString().Trim() == "Sunday")
                {
                    cboSWOff.SelectedValue = "1";
                }
                if (dt1.Rows[0]["SecondOffDay"].ToString().Trim() == "Monday")
                {
                    cboSWOff.SelectedValue = "2";
                }
                if (dt1.Rows[0]["SecondOffDay"].ToString().Trim() == "Tuesday")
                {
                    cboSWOff.SelectedValue = "3";
                }
                if (dt1.Rows[0]["SecondOffDay"].ToString().Trim() == "Wednesday")
                {
                    cboSWOff.SelectedValue = "4";
                }
                if (dt1.Rows[0]["SecondOffDay"].ToString().Trim() == "Thursday")
                {
                    cboSWOff.SelectedValue = "5";
                }
                if (dt1.Rows[0]["SecondOffDay"].ToString().Trim() == "Friday")
                {
                    cboSWOff.SelectedValue = "6";
                }
                if (dt1.Rows[0]["SecondOffDay"].ToString().Trim() == "Saturday")
                {
                    cboSWOff.SelectedIndex = 6;
                }
                if (dt1.Rows[0]["SecondOffDay"].ToString().Trim() == "None")
                {
                    cboSWOff.SelectedValue = "8";
                }

            }

            string[] swdays = null;
            // This read sits outside the Rows.Count check. When no shift matches, Rows[0] throws
            // and the outer catch ends the handler quietly.
            if (!dt1.Rows[0]["SecondWeekOffDays"].ToString().Trim().Equals(""))
            {
                string strswdays = dt1.Rows[0]["SecondWeekOffDays"].ToString().Trim();
                strswdays = strswdays.Trim();
                swdays = strswdays.Split(new Char[] { ',' });

                for (int i = 0; i <= swdays.Length - 1; i++)
                {

                    try
                    {
                        int j = Int32.Parse(swdays[i].ToString());
                        switch (j)
                        {
                            case 1:
                                chksw1.Checked = true;
                                break;
                            case 2:
                                chksw2.Checked = true;
                                break;
                            case 3:
                                chksw3.Checked = true;
                                break;
                            case 4:
                                chksw4.Checked = true;
                                break;
                            case 5:
                                chksw5.Checked = true;
                                break;

                        }
                    }
                    catch (Exception Ex)
                    {

                    }


                }
            }


        }
        catch (Exception ex)
        {

        }
    }

    /// <summary>
    /// Turning auto-shift on enables the list and ticks every shift. Turning it off disables the
    /// list and unticks everything, so the save then stores an empty Auto_Shifts value.
    /// </summary>
    protected void ChkAutoshift_CheckedChanged(object sender, EventArgs e)
    {
        if (ChkAutoshift.Checked == true)
        {
            ChkAutoshift1.Enabled = true;
            foreach (ListItem li in ChkAutoshift1.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            ChkAutoshift1.Enabled = false;
            foreach (ListItem li in ChkAutoshift1.Items)
            {
                li.Selected = false;
            }
        }

    }

    protected void Chkshiftlist_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    protected void chkReginnationdate_CheckedChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Appends the chosen shift code and a comma to the roster text; for example, "A," followed by
    /// B gives "A,B,". The same code can be added more than once.
    /// </summary>
    protected void btnadd_Click(object sender, EventArgs e)
    {
        string strpatern = "";
        strpatern = lblshiftorder.Text.ToString() + cboAddpatern.SelectedItem.Text.ToString() + ",";
        lblshiftorder.Text = strpatern;

    }
    /// <summary>
    /// Removes every occurrence of "&lt;code&gt;," from the roster; for example, removing A from
    /// "A,B,A," leaves "B,".
    /// </summary>
    protected void btnremove_Click(object sender, EventArgs e)
    {
        string strpatern = cboRemovepat.SelectedItem.Text.ToString() + ",";
        lblshiftorder.Text = lblshiftorder.Text.Replace(strpatern, "");
    }
    /// <summary>
    /// Clears the upload marker so that the pending preview is not shown again, then leaves without
    /// saving. Database.Picdata is not cleared here.
    /// </summary>
    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        Session["Imagename"] = null;
        Response.Redirect("EmployeeList.aspx");
    }
    /// <summary>
    /// Reopens the form for the employee whose EmpId is 2, through the edit branch of Page_Load.
    /// </summary>
    protected void search_Click(object sender, EventArgs e)
    {
        Response.Redirect("Employee.aspx?RowId=2");
    }
    protected void ShiftDays_TextChanged(object sender, EventArgs e)
    {

    }
    protected void cboRemovepat_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void cboSWOff_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// The half-day shift controls are shown only for second-off type value 2, the entry that
    /// Page_Load maps from "Half".
    /// </summary>
    protected void cboSWOtype_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (cboSWOtype.SelectedValue.ToString() == "2")
        {
            cbohalfdayshift.Visible = true;
            Label25.Visible = true;
        }
        else
        {
            cbohalfdayshift.Visible = false;
            Label25.Visible = false;
        }

    }
    protected void cboFWOff_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void SearchEmployee_Click(object sender, EventArgs e)
    {

    }
    protected void cboAddpatern_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void cboSWOtype_SelectedIndexChanged1(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Rebinds the branch list to every branch of the chosen company. It uses the Branch_Name and
    /// BranchId columns by name, so if either column is missing the lookup returns null and
    /// ToString throws.
    /// </summary>
    protected void cbocompnayname_SelectedIndexChanged(object sender, EventArgs e)
    {
        DataTable dt = ExecuteParameterizedDataTable("Select * from  Mst_Branch where CompanyId=@CompanyId", new SqlParameter("@CompanyId", cbocompnayname.SelectedValue));

        cbobranchname.DataSource = dt;
        cbobranchname.DataTextField = dt.Columns["Branch_Name"].ToString();
        cbobranchname.DataValueField = dt.Columns["BranchId"].ToString();
        cbobranchname.DataBind();


    }
    protected void Btnwebcam_Click(object sender, EventArgs e)
    {

    }
    protected void cboSWOff_SelectedIndexChanged1(object sender, EventArgs e)
    {

    }
    protected void cboFWOff_SelectedIndexChanged1(object sender, EventArgs e)
    {

    }
    protected void ChkAutoshift1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void cbohalfdayshift_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void cbodeptname_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void cboofficetimepolicy_SelectedIndexChanged(object sender, EventArgs e)
    {

    }




    /// <summary>
    /// A preview-only upload with the same extension and 20000-byte checks as the save. It stores
    /// the bytes in Database.Picdata and shows them, but writes nothing to disk or to the database
    /// until cmdsave_Click runs.
    /// </summary>
    protected void cmdUpLoad_Click(object sender, EventArgs e)
    {



        if (myfile.HasFile)
        {
            try
            {

                string imgname = Path.GetFileName(myfile.PostedFile.FileName);
                string imgexe = Path.GetExtension(imgname);



                if ((imgexe == ".png") || (imgexe == ".jpg") || (imgexe == ".jpeg") || (imgexe == ".PNG") || (imgexe == ".JPG") || (imgexe == ".JPEG") || (imgexe == ".gif") || (imgexe == ".GIF") || (imgexe == ".jpg"))
                {

                    HttpPostedFile filePoster = myfile.PostedFile;
                    int fileSize = filePoster.ContentLength;

                    if (fileSize > 20000)
                    {
                        string csname11 = "<script> alert('" + "File Size to to Big (Size will be less then 20 KB)" + "')</script>";

                        this.Page.RegisterStartupScript("vv", csname11);
                        return;
                    }


                    Stream streamImage = myfile.PostedFile.InputStream;
                    BinaryReader readBinary = new BinaryReader(streamImage);

                    byte[] bytes = readBinary.ReadBytes((int)streamImage.Length);
                    Database.Picdata = bytes;

                    string data64 = Convert.ToBase64String(bytes, 0, bytes.Length);
                    output1.ImageUrl = "data:image/jpeg;base64," + data64;




                }
                else
                {
                    Response.Write("<script>alert('unsupported format of photo file');</script>");
                }
            }
            catch (Exception ex)
            {
                Response.Write("<script>alert('" + ex.Message + "');</script>");
            }
        }
    }
    protected void Txtempname_TextChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// The four radio handlers write the rotation period in days (1, 7, 15 or 30) into ShiftDays,
    /// the same numbers Page_Load maps back onto the buttons.
    /// </summary>
    protected void RdDaily_CheckedChanged(object sender, EventArgs e)
    {
        ShiftDays.Text = "1";

    }
    protected void RdWeekly_CheckedChanged(object sender, EventArgs e)
    {
        ShiftDays.Text = "7";
    }

    protected void RdBreakMonthly_CheckedChanged(object sender, EventArgs e)
    {
        ShiftDays.Text = "15";
    }
    protected void RdMonthly_CheckedChanged(object sender, EventArgs e)
    {
        ShiftDays.Text = "30";
    }
    /// <summary>
    /// Clears the stored photo blob, then deletes UserPhoto/&lt;db&gt;/&lt;code&gt;.Jpg when it
    /// exists. The existence test uses the MapPath result, while the delete goes through
    /// GetUserPhotoPath; if that rejects the code, the empty catch swallows the exception. The
    /// image ends on the stock icon in every case.
    /// </summary>
    protected void deleteImg_Click(object sender, ImageClickEventArgs e)
    {
        int EmpId = Convert.ToInt32(Request.QueryString["RowId"].ToString());

        // Only an existing record (RowId above 0) is changed; on a new-employee form the handler
        // does nothing.
        if (EmpId > 0)
        {
            Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " update   Mst_Employee set  ProfilePic=null  where EmpId=" + EmpId);

            this.output.Src = "~/images/profile-icon.png";
            string csname12 = "<script> alert('Message: Employee Profile Image Deleted')</script>";
            this.Page.RegisterStartupScript("vv", csname12);

            SqlConnectionStringBuilder conbuilder = new SqlConnectionStringBuilder(HttpContext.Current.Session["con"].ToString());

            String databasename = conbuilder.InitialCatalog;
            output.Src = "~/UserPhoto/" + databasename + "/" + Txtpaycode.Text.Trim() + ".Jpg";
            string strotpath = Server.MapPath("~/UserPhoto/" + databasename + "/" + Txtpaycode.Text.Trim() + ".Jpg");//this get the full directory path


            if (System.IO.File.Exists(strotpath ))
            {
                try
                {
                    System.IO.File.Delete(GetUserPhotoPath(databasename, Txtpaycode.Text.Trim()));
                }
                catch (Exception ex)
                {
                   
                }

                output.Src = "~/images/profile-icon.png";
            }
            this. output.Src = "~/images/profile-icon.png";
        }

    }

    /// <summary>
    /// Device_List values are machine IPs. The chosen device's MachineType goes into LDev_ID, and
    /// every device button below branches on that text, so a device must be selected here first.
    /// When no row matches, both labels keep their old text.
    /// </summary>
    protected void availdevices_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            string subval = Device_List.SelectedValue.ToString();
            DataTable dtdevices = ExecuteParameterizedDataTable(" select  MachineIP,MachineType,MachineNo  from dbo.mst_machineType1  where   MachineIP=@MachineIP", new SqlParameter("@MachineIP", subval));
            if (dtdevices.Rows.Count > 0)
            {
                LDev_ID.Text = dtdevices.Rows[0]["MachineType"].ToString();
                LDev_Name.Text = dtdevices.Rows[0]["MachineIP"].ToString();
            }



        }
        catch (Exception ex)
        {

        }
    }
    /// <summary>
    /// Reads the device's status row from a separate database whose connection string is
    /// SqlConnFkWeb, keyed by the device id passed in. Columns are read by position: 1 is shown as
    /// the name, 3 is the last update time and 5 must be JSON, or JObject.Parse throws into the
    /// catch. A last update older than 30 minutes marks the device disconnected before the live
    /// check runs; 30 × 60 × 10,000,000 gives 18,000,000,000 ticks.
    /// </summary>
    private void select_device(string Devicesno)
    {
        // Within this page, Database._WF_APPLICATION is assigned only here and in
        // Btnconnect_Click, yet the enable, disable, delete and name handlers open connections
        // with it, so one of these two must run first.
        Database._WF_APPLICATION = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
        SqlConnection Conn2 = new SqlConnection(Database._WF_APPLICATION);
        Conn2.Open();

        string onlinecmd, conpar;
        string dev_id = Devicesno;

        LDev_Name.Text = Device_List.SelectedItem.Text + ":" + Device_List.SelectedItem.Value;

        int devonline = 0;
        onlinecmd = "select * from tbl_fkdevice_status where device_id=@device_id";

        SqlCommand cmd = new SqlCommand(onlinecmd, Conn2);
        cmd.Parameters.AddWithValue("@device_id", dev_id);

        SqlDataReader dr = cmd.ExecuteReader();

        DateTime currdt = System.DateTime.Now;
        DateTime lastdt;
        long diffticks = 0;

        try
        {
            if (dr.HasRows)
            {
                dr.Read();
                devonline = 1;

                LDev_Name.Text = dr.GetString(1);
                conpar = (dr.GetString(5));
                JObject conparobj = JObject.Parse(conpar);
                lastdt = dr.GetDateTime(3);
                diffticks = currdt.Ticks - lastdt.Ticks;
                UpdateTimeTxt.Text = Convert.ToString(lastdt);

                if (diffticks > (30 * 60 * (long)10000000))
                {
                    // The reader is closed before the UPDATE because the same connection cannot
                    // run a second command while a reader is open on it.
                    dr.Close();
                    onlinecmd = "UPDATE tbl_fkdevice_status SET connected='0' where device_id=@device_id";
                    SqlCommand updatecmd = new SqlCommand(onlinecmd, Conn2);
                    updatecmd.Parameters.AddWithValue("@device_id", dev_id);
                    updatecmd.ExecuteNonQuery();
                    FKWebTools.CheckDeviceLives(Conn2, StatusImg, UpdateTimeTxt, dev_id);
                    Conn2.Close();
                    return;
                }

            }
            // When there is no status row, the raw id and the drop-down text are shown instead,
            // and the live check still runs.
            if (devonline == 0)
            {
                LDev_ID.Text = dev_id;
                LDev_Name.Text = Device_List.SelectedItem.Text;
            }

            dr.Close();

            FKWebTools.CheckDeviceLives(Conn2, StatusImg, UpdateTimeTxt, dev_id);

        }
        catch (Exception Ex)
        {
            // On an error, the reader is closed but CheckDeviceLives is skipped; the connection is
            // closed after the try block.
            dr.Close();
        }


        Conn2.Close();

    }
    /// <summary>
    /// Checks whether the selected device is online, using LDev_ID to choose how. Models in the
    /// first list are looked up as open WebSocket sessions keyed by the device value. Models in the
    /// second list are read from tbl_fkdevice_status, where connected = 1 means online and the
    /// device id is kept in Session["dev_id"]. A model in neither list gets no response.
    /// </summary>
    protected void Btnconnect_Click(object sender, EventArgs e)
    {
        if ((LDev_ID.Text.Trim() == "S04 Controler(T)") || (LDev_ID.Text.Trim() == "S02 Controler(T)") || (LDev_ID.Text.Trim() == "T60") || (LDev_ID.Text.Trim() == "C101W") || (LDev_ID.Text.Trim() == "C121") || (LDev_ID.Text.Trim() == "T61N") || (LDev_ID.Text.Trim() == "RS10 Old") || (LDev_ID.Text.Trim() == "RS70 Old") || (LDev_ID.Text.Trim() == "T52") || (LDev_ID.Text.Trim() == "T16") || (LDev_ID.Text.Trim() == "T28-Old") || (LDev_ID.Text.Trim() == "T62") || (LDev_ID.Text.Trim() == "T61") || (LDev_ID.Text.Trim() == "RS20 Old"))
        {
            // The session is fetched twice with the same key; the second result is the one tested.
            SuperWebSocket.WebSocketSession usersession = WebSocketLoader.GetSessionByID(Device_List.SelectedValue.ToString());

            usersession = WebSocketLoader.GetSessionByID(Device_List.SelectedValue.ToString());

            if (usersession == null)
            {
                msgdevice.Text = "  Device Not Connect";
                StatusImg.ImageUrl = "~/images/redon.png";
                return;
            }
            else
            {
                LDev_Name.Text = Device_List.SelectedValue.ToString();
                StatusImg.ImageUrl = "~/images/greenon.png";
                msgdevice.Text = "  Device Connected Successfully";
                return;
            }
        }
        if ((LDev_ID.Text.Trim() == "PRO 1400") || (LDev_ID.Text.Trim() == "PRO 1400T") || (LDev_ID.Text.Trim() == "T52 F(Wifi)") || (LDev_ID.Text.Trim() == "T52F +(Wifi)") || (LDev_ID.Text.Trim() == "RS 9") || (LDev_ID.Text.Trim() == "RS 20 New(Wifi)") || (LDev_ID.Text.Trim() == "T401F+ (Wifi)") || (LDev_ID.Text.Trim() == "PRO 1100") || (LDev_ID.Text.Trim() == "PRO 1700") || (LDev_ID.Text.Trim() == "PRO 1800") || (LDev_ID.Text.Trim() == "T401F +") || (LDev_ID.Text.Trim() == "T401F (New)") || (LDev_ID.Text.Trim() == "RS20+") || (LDev_ID.Text.Trim() == "C101(NRT) WIFI") || (LDev_ID.Text.Trim() == "T61 F") || (LDev_ID.Text.Trim() == "T71F") || (LDev_ID.Text.Trim() == "Pro1100+"))
        {
             
            Database._WF_APPLICATION = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnection Conn2 = new SqlConnection(Database._WF_APPLICATION);
            Conn2.Open();
            // select_device refreshes the status row first and may set connected to 0 when the
            // last update is more than 30 minutes old, so the read below sees that result.
            select_device(Device_List.SelectedValue.ToString());

            string onlinecmd = "select connected,last_update_time from tbl_fkdevice_status where device_id=@device_id";
             
            SqlCommand cmd = new SqlCommand(onlinecmd, Conn2);
            cmd.Parameters.AddWithValue("@device_id", Device_List.SelectedValue.ToString());

            SqlDataReader dr = cmd.ExecuteReader();
            int devonline = 1;
            try
            {
                if (dr.HasRows)
                {
                    dr.Read();
                    // connected is read with GetInt32, so the column must be an int; any other
                    // type throws into the catch and leaves the message unchanged.
                    devonline = dr.GetInt32(0);
                    if (devonline == 1)
                    {
                        Session["dev_id"] = Device_List.SelectedValue.ToString();
                        StatusImg.ImageUrl = "~/images/greenon.png";
                        msgdevice.Text = "  Device Connected Successfully";
                        // Returning inside the try still runs the finally block, which closes the
                        // reader and the connection.
                        return;
                    }
                    else
                    {
                        msgdevice.Text = "  Device Not Connect";
                        StatusImg.ImageUrl = "~/images/redon.png";
                        return;
                    }
                }
                dr.Close();
            }

            catch (Exception Ex)
            {
                dr.Close();
            }
            finally
            {
                dr.Close();
                Conn2.Close();
            }


            Conn2.Close();
        }

    }
    /// <summary>
    /// Blocks the employee on the selected device. For the second model list, a JSON command is
    /// queued through FKWebTools.MakeCmd on the FkWeb database; for the first list,
    /// WebSocketLoader.enableuser is called directly. Both paths then wait 5 seconds and show a
    /// message. When validity dates are filled in, they also rewrite the week zones and validity
    /// dates, and set chkactiveAccess1=1, on every row with this card number.
    /// </summary>
    protected void BtnDisableUser_Click(object sender, EventArgs e)
    {
        if ((LDev_ID.Text.Trim() == "PRO 1400") || (LDev_ID.Text.Trim() == "PRO 1400T") || (LDev_ID.Text.Trim() == "T52 F(Wifi)") || (LDev_ID.Text.Trim() == "T52F +(Wifi)") || (LDev_ID.Text.Trim() == "RS 9") || (LDev_ID.Text.Trim() == "RS 20 New(Wifi)") || (LDev_ID.Text.Trim() == "T401F+ (Wifi)") || (LDev_ID.Text.Trim() == "PRO 1100") || (LDev_ID.Text.Trim() == "PRO 1700") || (LDev_ID.Text.Trim() == "PRO 1800") || (LDev_ID.Text.Trim() == "T401F +") || (LDev_ID.Text.Trim() == "T401F (New)") || (LDev_ID.Text.Trim() == "RS20+") || (LDev_ID.Text.Trim() == "C101(NRT) WIFI") || (LDev_ID.Text.Trim() == "T61 F") || (LDev_ID.Text.Trim() == "T71F") || (LDev_ID.Text.Trim() == "Pro1100+"))
        {

            int operationsuc = 11;

            Database.tempconstr = HttpContext.Current.Session["con"].ToString();

            String myinifilename = Device_List.SelectedValue.ToString();

            try
            {
                bool active = false;

                Session["operation"] = operationsuc;

                // The card text is parsed and printed again, which drops leading zeros; for
                // example, "00001234" becomes "1234". Text that is not a number throws into the
                // outer catch, and nothing is sent.
                String enum_user_id = int.Parse(Txtcardno.Text.Trim()).ToString();
                

                String retBuf = "OFF";
                if(active)

                retBuf = "ON";

                
                FKWebCmdTrans fkcmd = new FKWebCmdTrans();


                JObject jsonObj = new JObject();
                jsonObj.Add("user_id", enum_user_id);
                // enable_flag is OFF because active is false. With Formatting.None the JSON is one
                // line, e.g. {"user_id":"1234","enable_flag":"OFF"}; BtnEnableUser_Click builds
                // the same object with ON.
                jsonObj.Add("enable_flag", retBuf);

                String strJson = jsonObj.ToString(Formatting.None);

                byte[] sendData = new byte[0];
                // CreateBSCommBufferFromString turns the JSON into the byte payload that is queued
                // with the command.
                fkcmd.CreateBSCommBufferFromString(strJson, ref sendData);


                SqlConnection Conn = new SqlConnection(Database._WF_APPLICATION);
                if (Conn.State == ConnectionState.Open)
                {
                    Conn.Close();
                }

                Conn.Open();


                Conn.Close();
                Conn = new SqlConnection(Database._WF_APPLICATION);
                if (Conn.State == ConnectionState.Open)
                {
                    Conn.Close();
                }

                Conn.Open();



                myinifilename = Device_List.SelectedValue.ToString();

                // MakeCmd queues ENABLE_USER for the selected device value over the open
                // connection; the returned command id is not used further here.
                string strCmdId = FKWebTools.MakeCmd(Conn, "ENABLE_USER", myinifilename, sendData);
                Conn.Close();

                // The 5-second pause blocks the request thread before the message is set.
                Thread.Sleep(5000);


                msgdevice.Text = " User successfully  Disable ";


                // The validity conversions match the save path, but the rows are chosen by card
                // number, so every employee row with this card number gets the same zones and
                // dates.
                if (Txtvalidityend.Text != "" && Txtvaliditystart.Text != "" || (Txtvaliditystart1.Text != "" && Txtvalidityend1.Text != ""))
                {
                    string strvaliditystart = "";
                    string strvalidityend = "";
                    if (Session["language"] == "Persian")
                    {
                        strvaliditystart = Database.getEnglishDate(Txtvaliditystart1.Text.Substring(0, 4), Txtvaliditystart1.Text.Substring(5, 2), Txtvaliditystart1.Text.Substring(8, 2), "MM/dd/yyyy");
                        strvalidityend = Database.getEnglishDate(Txtvalidityend1.Text.Substring(0, 4), Txtvalidityend1.Text.Substring(5, 2), Txtvalidityend1.Text.Substring(8, 2), "MM/dd/yyyy");
                    }
                    else
                    {
                        strvaliditystart = Txtvaliditystart.Text.Substring(6, 4) + "/" + Txtvaliditystart.Text.Substring(3, 2) + "/" + Txtvaliditystart.Text.Substring(0, 2);
                        strvalidityend = Txtvalidityend.Text.Substring(6, 4) + "/" + Txtvalidityend.Text.Substring(3, 2) + "/" + Txtvalidityend.Text.Substring(0, 2);
                    }
                    try
                    {
                        ExecuteParameterizedText("update   Mst_employee   set   weektimeZone=@WeekZone,weektimeZone2=@WeekZone2,weektimeZone3=@WeekZone3,weektimeZone4=@WeekZone4  ,Validitystart=@Validitystart , Validityend=@Validityend,chkactiveAccess1=1 where cardno= @CardNo",
                            new SqlParameter("@WeekZone", int.Parse(cboWeekZone.Text.Trim())),
                            new SqlParameter("@WeekZone2", int.Parse(cboWeekZone2.Text.Trim())),
                            new SqlParameter("@WeekZone3", int.Parse(cboWeekZone3.Text.Trim())),
                            new SqlParameter("@WeekZone4", int.Parse(cboWeekZone4.Text.Trim())),
                            new SqlParameter("@Validitystart", strvaliditystart.Trim()),
                            new SqlParameter("@Validityend", strvalidityend.Trim()),
                            new SqlParameter("@CardNo", Txtcardno.Text.Trim()));

                    }
                    catch (Exception ex)
                    {

                    }
                }


            }
            catch (Exception Ex)
            {

            }
        }


        if ((LDev_ID.Text.Trim() == "S04 Controler(T)") || (LDev_ID.Text.Trim() == "S02 Controler(T)") || (LDev_ID.Text.Trim() == "C121") || (LDev_ID.Text.Trim() == "T60") || (LDev_ID.Text.Trim() == "C101W") || (LDev_ID.Text.Trim() == "T61N") || (LDev_ID.Text.Trim() == "RS10 Old") || (LDev_ID.Text.Trim() == "RS70 Old") || (LDev_ID.Text.Trim() == "T52") || (LDev_ID.Text.Trim() == "T16") || (LDev_ID.Text.Trim() == "T28-Old") || (LDev_ID.Text.Trim() == "T62") || (LDev_ID.Text.Trim() == "T61") || (LDev_ID.Text.Trim() == "RS20 Old"))
        {

          
            String rs485 = Device_List.SelectedValue.ToString();


            WebSocketLoader.enableuser(rs485, int.Parse(Txtcardno.Text.Trim()), 0);


            Thread.Sleep(5000);

            msgdevice.Text = " User successfully  Disable ";

            if (Txtvalidityend.Text != "" && Txtvaliditystart.Text != "" || (Txtvaliditystart1.Text != "" && Txtvalidityend1.Text != ""))
            {
                string strvaliditystart = "";
                string strvalidityend = "";
                if (Session["language"] == "Persian")
                {
                    strvaliditystart = Database.getEnglishDate(Txtvaliditystart1.Text.Substring(0, 4), Txtvaliditystart1.Text.Substring(5, 2), Txtvaliditystart1.Text.Substring(8, 2), "MM/dd/yyyy");
                    strvalidityend = Database.getEnglishDate(Txtvalidityend1.Text.Substring(0, 4), Txtvalidityend1.Text.Substring(5, 2), Txtvalidityend1.Text.Substring(8, 2), "MM/dd/yyyy");
                }
                else
                {
                    strvaliditystart = Txtvaliditystart.Text.Substring(6, 4) + "/" + Txtvaliditystart.Text.Substring(3, 2) + "/" + Txtvaliditystart.Text.Substring(0, 2);
                    strvalidityend = Txtvalidityend.Text.Substring(6, 4) + "/" + Txtvalidityend.Text.Substring(3, 2) + "/" + Txtvalidityend.Text.Substring(0, 2);
                }
                try
                {
                    ExecuteParameterizedText("update   Mst_employee   set   weektimeZone=@WeekZone,weektimeZone2=@WeekZone2,weektimeZone3=@WeekZone3,weektimeZone4=@WeekZone4  ,Validitystart=@Validitystart , Validityend=@Validityend,chkactiveAccess1=1 where cardno= @CardNo",
                        new SqlParameter("@WeekZone", int.Parse(cboWeekZone.Text.Trim())),
                        new SqlParameter("@WeekZone2", int.Parse(cboWeekZone2.Text.Trim())),
                        new SqlParameter("@WeekZone3", int.Parse(cboWeekZone3.Text.Trim())),
                        new SqlParameter("@WeekZone4", int.Parse(cboWeekZone4.Text.Trim())),
                        new SqlParameter("@Validitystart", strvaliditystart.Trim()),
                        new SqlParameter("@Validityend", strvalidityend.Trim()),
                        new SqlParameter("@CardNo", Txtcardno.Text.Trim()));

                }
                catch (Exception ex)
                {

                }

                // The row is read back by card number with dates in ISO style 126 (yyyy-mm-dd),
                // e.g. 2025-12-31, and only when both validity values are longer than seven
                // characters. The model text in LDev_ID then picks setuserlock2D with two week
                // zones, setuserlock4D with four, or setuserlock with one.
                DataTable dtemployeetz = ExecuteParameterizedDataTable("Select cardno,WeekTimeZone2,WeekTimeZone3,WeekTimeZone4, CONVERT(char(10),Validitystart,126) as Validitystart, CONVERT(char(10),Validityend,126) as Validityend,WeekTimeZone from  mst_employee  WHere len(Validitystart)>7 and len(Validityend)>7 and cardno= @CardNo", new SqlParameter("@CardNo", Txtcardno.Text.Trim()));
            if (dtemployeetz.Rows.Count > 0)
            {
                if ((LDev_ID.Text.Trim() == "S02 Controler(T)"))
                {
                    WebSocketLoader.setuserlock2D(Device_List.SelectedValue.ToString(), dtemployeetz.Rows[0]["Validitystart"].ToString(), dtemployeetz.Rows[0]["Validityend"].ToString(), dtemployeetz.Rows[0]["cardno"].ToString(), int.Parse(dtemployeetz.Rows[0]["WeekTimeZone"].ToString()), int.Parse(dtemployeetz.Rows[0]["WeekTimeZone2"].ToString()));
                }
                else if ((LDev_ID.Text.Trim() == "S04 Controler(T)"))
                {
                    WebSocketLoader.setuserlock4D(Device_List.SelectedValue.ToString(), dtemployeetz.Rows[0]["Validitystart"].ToString(), dtemployeetz.Rows[0]["Validityend"].ToString(), dtemployeetz.Rows[0]["cardno"].ToString(), int.Parse(dtemployeetz.Rows[0]["WeekTimeZone"].ToString()), int.Parse(dtemployeetz.Rows[0]["WeekTimeZone2"].ToString()), int.Parse(dtemployeetz.Rows[0]["WeekTimeZone3"].ToString()), int.Parse(dtemployeetz.Rows[0]["WeekTimeZone4"].ToString()));
                }
                else
                {
                    WebSocketLoader.setuserlock(Device_List.SelectedValue.ToString(), dtemployeetz.Rows[0]["Validitystart"].ToString(), dtemployeetz.Rows[0]["Validityend"].ToString(), dtemployeetz.Rows[0]["cardno"].ToString(), int.Parse(dtemployeetz.Rows[0]["WeekTimeZone"].ToString()));

                }
                }
            }
        }
    }
    /// <summary>
    /// Mirrors BtnDisableUser_Click with enable_flag set to ON. It uses the same command path for
    /// each model list, the same 5-second wait, the same validity rewrite by card number and, for
    /// the first model list, the same lock push.
    /// </summary>
    protected void BtnEnableUser_Click(object sender, EventArgs e)
    {
        if ((LDev_ID.Text.Trim() == "PRO 1400") || (LDev_ID.Text.Trim() == "PRO 1400T") || (LDev_ID.Text.Trim() == "T52 F(Wifi)") || (LDev_ID.Text.Trim() == "T52F +(Wifi)") || (LDev_ID.Text.Trim() == "RS 9") || (LDev_ID.Text.Trim() == "RS 20 New(Wifi)") || (LDev_ID.Text.Trim() == "T401F+ (Wifi)") || (LDev_ID.Text.Trim() == "PRO 1100") || (LDev_ID.Text.Trim() == "PRO 1700") || (LDev_ID.Text.Trim() == "PRO 1800") || (LDev_ID.Text.Trim() == "T401F +") || (LDev_ID.Text.Trim() == "T401F (New)") || (LDev_ID.Text.Trim() == "RS20+") || (LDev_ID.Text.Trim() == "C101(NRT) WIFI") || (LDev_ID.Text.Trim() == "T61 F") || (LDev_ID.Text.Trim() == "T71F") || (LDev_ID.Text.Trim() == "Pro1100+"))
        {

            int operationsuc = 11;

            Database.tempconstr = HttpContext.Current.Session["con"].ToString();

            String myinifilename = Device_List.SelectedValue.ToString();

            try
            {
                bool active = true;

                Session["operation"] = operationsuc;

                String enum_user_id = int.Parse(Txtcardno.Text.Trim()).ToString();
                String retBuf = "OFF";
                if (active)

                retBuf = "ON";

                FKWebCmdTrans fkcmd = new FKWebCmdTrans();


                JObject jsonObj = new JObject();
                jsonObj.Add("user_id", enum_user_id);
                jsonObj.Add("enable_flag", retBuf);


                String strJson = jsonObj.ToString(Formatting.None);

                byte[] sendData = new byte[0];
                fkcmd.CreateBSCommBufferFromString(strJson, ref sendData);
                
                 
                SqlConnection Conn = new SqlConnection(Database._WF_APPLICATION);
                if (Conn.State == ConnectionState.Open)
                {
                    Conn.Close();
                }

                Conn.Open();


                Conn.Close();
                Conn = new SqlConnection(Database._WF_APPLICATION);
                if (Conn.State == ConnectionState.Open)
                {
                    Conn.Close();
                }

                Conn.Open();



                myinifilename = Device_List.SelectedValue.ToString();

                string strCmdId = FKWebTools.MakeCmd(Conn, "ENABLE_USER", myinifilename, sendData);
                Conn.Close();


                Thread.Sleep(5000);


                msgdevice.Text = " User successfully  Enable ";

                if (Txtvalidityend.Text != "" && Txtvaliditystart.Text != "" || (Txtvaliditystart1.Text != "" && Txtvalidityend1.Text != ""))
                {
                    string strvaliditystart = "";
                    string strvalidityend = "";
                    if (Session["language"] == "Persian")
                    {
                        strvaliditystart = Database.getEnglishDate(Txtvaliditystart1.Text.Substring(0, 4), Txtvaliditystart1.Text.Substring(5, 2), Txtvaliditystart1.Text.Substring(8, 2), "MM/dd/yyyy");
                        strvalidityend = Database.getEnglishDate(Txtvalidityend1.Text.Substring(0, 4), Txtvalidityend1.Text.Substring(5, 2), Txtvalidityend1.Text.Substring(8, 2), "MM/dd/yyyy");
                    }
                    else
                    {
                        strvaliditystart = Txtvaliditystart.Text.Substring(6, 4) + "/" + Txtvaliditystart.Text.Substring(3, 2) + "/" + Txtvaliditystart.Text.Substring(0, 2);
                        strvalidityend = Txtvalidityend.Text.Substring(6, 4) + "/" + Txtvalidityend.Text.Substring(3, 2) + "/" + Txtvalidityend.Text.Substring(0, 2);
                    }
                    try
                    {
                        ExecuteParameterizedText("update   Mst_employee   set   weektimeZone=@WeekZone,weektimeZone2=@WeekZone2,weektimeZone3=@WeekZone3,weektimeZone4=@WeekZone4  ,Validitystart=@Validitystart , Validityend=@Validityend,chkactiveAccess1=1 where cardno= @CardNo",
                            new SqlParameter("@WeekZone", int.Parse(cboWeekZone.Text.Trim())),
                            new SqlParameter("@WeekZone2", int.Parse(cboWeekZone2.Text.Trim())),
                            new SqlParameter("@WeekZone3", int.Parse(cboWeekZone3.Text.Trim())),
                            new SqlParameter("@WeekZone4", int.Parse(cboWeekZone4.Text.Trim())),
                            new SqlParameter("@Validitystart", strvaliditystart.Trim()),
                            new SqlParameter("@Validityend", strvalidityend.Trim()),
                            new SqlParameter("@CardNo", Txtcardno.Text.Trim()));

                    }
                    catch (Exception ex)
                    {
                    }
                }


            }
            catch (Exception Ex)
            {

            }
        }


        if ((LDev_ID.Text.Trim() == "S04 Controler(T)") || (LDev_ID.Text.Trim() == "S02 Controler(T)") || (LDev_ID.Text.Trim() == "C121") || (LDev_ID.Text.Trim() == "T60") || (LDev_ID.Text.Trim() == "C101W") || (LDev_ID.Text.Trim() == "T61N") || (LDev_ID.Text.Trim() == "RS10 Old") || (LDev_ID.Text.Trim() == "RS70 Old") || (LDev_ID.Text.Trim() == "T52") || (LDev_ID.Text.Trim() == "T16") || (LDev_ID.Text.Trim() == "T28-Old") || (LDev_ID.Text.Trim() == "T62") || (LDev_ID.Text.Trim() == "T61") || (LDev_ID.Text.Trim() == "RS20 Old"))
        {

            String rs485 = Device_List.SelectedValue.ToString();

            WebSocketLoader.enableuser(rs485, int.Parse(Txtcardno.Text.Trim()), 0);

            Thread.Sleep(5000);

            msgdevice.Text = " User successfully  Enable ";

            if (Txtvalidityend.Text != "" && Txtvaliditystart.Text != "" || (Txtvaliditystart1.Text != "" && Txtvalidityend1.Text != ""))
            {
                string strvaliditystart = "";
                string strvalidityend = "";
                if (Session["language"] == "Persian")
                {
                    strvaliditystart = Database.getEnglishDate(Txtvaliditystart1.Text.Substring(0, 4), Txtvaliditystart1.Text.Substring(5, 2), Txtvaliditystart1.Text.Substring(8, 2), "MM/dd/yyyy");
                    strvalidityend = Database.getEnglishDate(Txtvalidityend1.Text.Substring(0, 4), Txtvalidityend1.Text.Substring(5, 2), Txtvalidityend1.Text.Substring(8, 2), "MM/dd/yyyy");
                }
                else
                {
                    strvaliditystart = Txtvaliditystart.Text.Substring(6, 4) + "/" + Txtvaliditystart.Text.Substring(3, 2) + "/" + Txtvaliditystart.Text.Substring(0, 2);
                    strvalidityend = Txtvalidityend.Text.Substring(6, 4) + "/" + Txtvalidityend.Text.Substring(3, 2) + "/" + Txtvalidityend.Text.Substring(0, 2);
                }
                try
                {
                    ExecuteParameterizedText("update   Mst_employee   set   weektimeZone=@WeekZone,weektimeZone2=@WeekZone2,weektimeZone3=@WeekZone3,weektimeZone4=@WeekZone4  ,Validitystart=@Validitystart , Validityend=@Validityend ,chkactiveAccess1=1 where cardno= @CardNo",
                        new SqlParameter("@WeekZone", int.Parse(cboWeekZone.Text.Trim())),
                        new SqlParameter("@WeekZone2", int.Parse(cboWeekZone2.Text.Trim())),
                        new SqlParameter("@WeekZone3", int.Parse(cboWeekZone3.Text.Trim())),
                        new SqlParameter("@WeekZone4", int.Parse(cboWeekZone4.Text.Trim())),
                        new SqlParameter("@Validitystart", strvaliditystart.Trim()),
                        new SqlParameter("@Validityend", strvalidityend.Trim()),
                        new SqlParameter("@CardNo", Txtcardno.Text.Trim()));

                }
                catch (Exception ex)
                {

                }

                DataTable dtemployeetz = ExecuteParameterizedDataTable("Select cardno,WeekTimeZone2,WeekTimeZone3,WeekTimeZone4, CONVERT(char(10),Validitystart,126) as Validitystart, CONVERT(char(10),Validityend,126) as Validityend,WeekTimeZone from   mst_employee    WHere len(Validitystart)>7 and len(Validityend)>7 and cardno= @CardNo", new SqlParameter("@CardNo", Txtcardno.Text.Trim()));

                if (dtemployeetz.Rows.Count > 0)
                {
                    if ((LDev_ID.Text.Trim() == "S02 Controler(T)"))
                    {
                        WebSocketLoader.setuserlock2D(Device_List.SelectedValue.ToString(), dtemployeetz.Rows[0]["Validitystart"].ToString(), dtemployeetz.Rows[0]["Validityend"].ToString(), dtemployeetz.Rows[0]["cardno"].ToString(), int.Parse(dtemployeetz.Rows[0]["WeekTimeZone"].ToString()), int.Parse(dtemployeetz.Rows[0]["WeekTimeZone2"].ToString()));
                    }
                    else if ((LDev_ID.Text.Trim() == "S04 Controler(T)"))
                    {
                        WebSocketLoader.setuserlock4D(Device_List.SelectedValue.ToString(), dtemployeetz.Rows[0]["Validitystart"].ToString(), dtemployeetz.Rows[0]["Validityend"].ToString(), dtemployeetz.Rows[0]["cardno"].ToString(), int.Parse(dtemployeetz.Rows[0]["WeekTimeZone"].ToString()), int.Parse(dtemployeetz.Rows[0]["WeekTimeZone2"].ToString()), int.Parse(dtemployeetz.Rows[0]["WeekTimeZone3"].ToString()), int.Parse(dtemployeetz.Rows[0]["WeekTimeZone4"].ToString()));
                    }
                    else
                    {
                        WebSocketLoader.setuserlock(Device_List.SelectedValue.ToString(), dtemployeetz.Rows[0]["Validitystart"].ToString(), dtemployeetz.Rows[0]["Validityend"].ToString(), dtemployeetz.Rows[0]["cardno"].ToString(), int.Parse(dtemployeetz.Rows[0]["WeekTimeZone"].ToString()));

                    }

                }
            }
        }

    }
    /// <summary>
    /// Removes the employee, keyed by card number, from the selected device. For the second model
    /// list it queues DELETE_USER with JSON holding only user_id; for the first list it calls
    /// WebSocketLoader.deleteuser. No database row is changed.
    /// </summary>
    protected void BtnDeleteUser_Click(object sender, EventArgs e)
    {


        // The value stored in Session["operation"] differs per handler: 3 here and 11 in the
        // enable and disable handlers.
        int operationsuc = 3;

        Database.tempconstr = HttpContext.Current.Session["con"].ToString();


        if ((LDev_ID.Text.Trim() == "PRO 1400") || (LDev_ID.Text.Trim() == "PRO 1400T") || (LDev_ID.Text.Trim() == "T52 F(Wifi)") || (LDev_ID.Text.Trim() == "T52F +(Wifi)") || (LDev_ID.Text.Trim() == "RS 9") || (LDev_ID.Text.Trim() == "RS 20 New(Wifi)") || (LDev_ID.Text.Trim() == "T401F+ (Wifi)") || (LDev_ID.Text.Trim() == "PRO 1100") || (LDev_ID.Text.Trim() == "PRO 1700") || (LDev_ID.Text.Trim() == "PRO 1800") || (LDev_ID.Text.Trim() == "T401F +") || (LDev_ID.Text.Trim() == "T401F (New)") || (LDev_ID.Text.Trim() == "RS20+") || (LDev_ID.Text.Trim() == "C101(NRT) WIFI") || (LDev_ID.Text.Trim() == "T61 F") || (LDev_ID.Text.Trim() == "T71F") || (LDev_ID.Text.Trim() == "Pro1100+"))
        {


            String myinifilename = Device_List.SelectedValue.ToString();

            try
            {



                String enum_user_id = int.Parse(Txtcardno.Text.Trim()).ToString();


                Session["operation"] = operationsuc;


                FKWebCmdTrans fkcmd = new FKWebCmdTrans();


                JObject jsonObj = new JObject();
                jsonObj.Add("user_id", enum_user_id);
                


                String strJson = jsonObj.ToString(Formatting.None);

                byte[] sendData = new byte[0];
                fkcmd.CreateBSCommBufferFromString(strJson, ref sendData);


                SqlConnection Conn = new SqlConnection(Database._WF_APPLICATION);
                if (Conn.State == ConnectionState.Open)
                {
                    Conn.Close();
                }

                Conn.Open();


                Conn.Close();
                Conn = new SqlConnection(Database._WF_APPLICATION);
                if (Conn.State == ConnectionState.Open)
                {
                    Conn.Close();
                }

                Conn.Open();



                myinifilename = Device_List.SelectedValue.ToString();

                string strCmdId = FKWebTools.MakeCmd(Conn, "DELETE_USER", myinifilename, sendData);
                Conn.Close();

               

                Thread.Sleep(5000);

                

                msgdevice.Text = " User Deleted successfully  ";


            }
            catch (Exception Ex)
            {

            }
        }


        if ((LDev_ID.Text.Trim() == "S04 Controler(T)") || (LDev_ID.Text.Trim() == "S02 Controler(T)") || (LDev_ID.Text.Trim() == "C121") || (LDev_ID.Text.Trim() == "T60") || (LDev_ID.Text.Trim() == "C101W") || (LDev_ID.Text.Trim() == "T61N") || (LDev_ID.Text.Trim() == "RS10 Old") || (LDev_ID.Text.Trim() == "RS70 Old") || (LDev_ID.Text.Trim() == "T52") || (LDev_ID.Text.Trim() == "T16") || (LDev_ID.Text.Trim() == "T28-Old") || (LDev_ID.Text.Trim() == "T62") || (LDev_ID.Text.Trim() == "T61") || (LDev_ID.Text.Trim() == "RS20 Old"))
        {

            String rs485 = Device_List.SelectedValue.ToString();

            // The card number is sent as an int, so leading zeros are dropped; 0x1f is passed as
            // the third argument.
            WebSocketLoader.deleteuser(rs485, int.Parse(Txtcardno.Text.Trim()), 0x1f);

            Thread.Sleep(5000);

                msgdevice.Text = " User Deleted successfully  ";

        }

    }
    /// <summary>
    /// Sends the employee name to the selected device under the card number. For the second model
    /// list it queues SET_USER_NAME with {"user_id","user_name"} JSON; for the first list it builds
    /// a setusername command by hand. Both paths wait 3 seconds before showing the message.
    /// </summary>
    protected void Btnuploadname_Click(object sender, EventArgs e)
    {

        if ((LDev_ID.Text.Trim() == "PRO 1400") || (LDev_ID.Text.Trim() == "PRO 1400T") || (LDev_ID.Text.Trim() == "T52 F(Wifi)") || (LDev_ID.Text.Trim() == "T52F +(Wifi)") || (LDev_ID.Text.Trim() == "RS 9") || (LDev_ID.Text.Trim() == "RS 20 New(Wifi)") || (LDev_ID.Text.Trim() == "T401F+ (Wifi)") || (LDev_ID.Text.Trim() == "PRO 1100") || (LDev_ID.Text.Trim() == "PRO 1700") || (LDev_ID.Text.Trim() == "PRO 1800") || (LDev_ID.Text.Trim() == "T401F +") || (LDev_ID.Text.Trim() == "T401F (New)") || (LDev_ID.Text.Trim() == "RS20+") || (LDev_ID.Text.Trim() == "C101(NRT) WIFI") || (LDev_ID.Text.Trim() == "T61 F") || (LDev_ID.Text.Trim() == "T71F") || (LDev_ID.Text.Trim() == "Pro1100+"))
        {


            Database.tempconstr = HttpContext.Current.Session["con"].ToString();

            String myinifilename = Device_List.SelectedValue.ToString();

            try
            {
               



                String enum_user_id = int.Parse(Txtcardno.Text.Trim()).ToString();
               

                FKWebCmdTrans fkcmd = new FKWebCmdTrans();


                JObject jsonObj = new JObject();
                jsonObj.Add("user_id", enum_user_id);
                jsonObj.Add("user_name", Txtempname.Text.Trim());
                

                String strJson = jsonObj.ToString(Formatting.None);




                // Formatting.None produces JSON without line breaks, and a line break inside the
                // name would be escaped, so this loop's condition is false.
                while (strJson.Contains("\r\n "))
                {
                    strJson.Replace("\r\n ", "\r\n");
                }
                


                strJson.Replace("\r\n", "");

                byte[] sendData = new byte[0];
                fkcmd.CreateBSCommBufferFromString(strJson, ref sendData);


                SqlConnection Conn = new SqlConnection(Database._WF_APPLICATION);
                if (Conn.State == ConnectionState.Open)
                {
                    Conn.Close();
                }

                Conn.Open();


                Conn.Close();
                Conn = new SqlConnection(Database._WF_APPLICATION);
                if (Conn.State == ConnectionState.Open)
                {
                    Conn.Close();
                }

                Conn.Open();



                myinifilename = Device_List.SelectedValue.ToString();

                string strCmdId = FKWebTools.MakeCmd(Conn, "SET_USER_NAME", myinifilename, sendData);
                Conn.Close();



                Thread.Sleep(3000);
                msgdevice.Text = " User Name Upload successfully  ";


            }
            catch (Exception Ex)
            {

            }
        }



        if ((LDev_ID.Text.Trim() == "S04 Controler(T)") || (LDev_ID.Text.Trim() == "S02 Controler(T)") || (LDev_ID.Text.Trim() == "C121") || (LDev_ID.Text.Trim() == "T60") || (LDev_ID.Text.Trim() == "C101W") || (LDev_ID.Text.Trim() == "T61N") || (LDev_ID.Text.Trim() == "RS10 Old") || (LDev_ID.Text.Trim() == "RS70 Old") || (LDev_ID.Text.Trim() == "T52") || (LDev_ID.Text.Trim() == "T16") || (LDev_ID.Text.Trim() == "T28-Old") || (LDev_ID.Text.Trim() == "T62") || (LDev_ID.Text.Trim() == "T61") || (LDev_ID.Text.Trim() == "RS20 Old"))
        {
            string strmac = Device_List.SelectedValue.ToString();
            int empcardno = int.Parse(Txtcardno.Text.Trim());
            // Built by string concatenation; for card "00001234" and name X the record is
            // {"enrollid":1234,"name":"X"}. The full command is
            // {"cmd":"setusername","count":1,"record":[...]}. The name is first passed through
            // LogHelper.gb2312_utf8.
            String reqEnum = "{\"enrollid\":" + (empcardno) + ",\"name\":\"" + LogHelper.gb2312_utf8(Txtempname.Text.Trim()) + "\"}";
            int recordcount = 1;
            String cmdJson = "{\"cmd\":\"setusername\",\"count\":" + recordcount + ",\"record\":[" + reqEnum + "]}";

            
            WebSocketLoader.setusername(strmac, "", "", cmdJson);


            Thread.Sleep(3000);

            msgdevice.Text = " User Name Upload successfully  ";


        }

    }
}
