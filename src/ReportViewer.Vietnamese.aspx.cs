/*
 * Builds one Microsoft ReportViewer local report per first page request, or in two cases streams
 * an Excel download instead, choosing the layout and data from the report name held in session.
 * Page_Load reads Session["ReportName"] and tests it against a long run of independent if blocks.
 * Each matching block fetches a DataTable in one of two ways: through a BusinessObject print
 * method, or by composing SQL text that Database.ExecuteTextDataTable runs against the connection
 * string in Session["con"]. The block then points ReportViewer1.LocalReport at an .rdlc file and
 * adds the table under the dataset name that layout expects. Date bounds come from
 * Session["rptfrdt"] and Session["rpttodt"], years from the year keys, and id lists from the
 * permission keys, with SqlText and SqlNumeric preparing those values before they are spliced into
 * SQL. Many attendance queries join Temp_EmpId, so their rows are limited to whatever employee ids
 * that table holds when the query runs.
 */
using System;

using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using TelreVo;
using Microsoft.Reporting.WebForms;

/// <summary>
/// Web Forms page that builds one report per request from session values. Session["ReportName"]
/// selects the branch, and Session["rptfrdt"], Session["rpttodt"], Session["Year"] and the
/// permission lists supply the filters.
/// </summary>
public class ReportViewer : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Protected control fields like this one are filled by ASP.NET from the controls with the same
    /// ID in the page markup; the two button handlers at the end of the class only redirect.
    /// </summary>
    protected System.Web.UI.WebControls.Button cmdsave;
    protected System.Web.UI.WebControls.Button cmdcancel;
    /// <summary>
    /// The viewer every report branch configures: each branch sets LocalReport.ReportPath to one
    /// .rdlc file and adds one ReportDataSource, and the viewer renders whatever layout and data
    /// are in place once Page_Load returns.
    /// </summary>
    protected Microsoft.Reporting.WebForms.ReportViewer ReportViewer1;
    protected System.Web.UI.HtmlControls.HtmlIframe frmPrint;
    protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
    private string comp_name;
    private string comp_address;
    private string comp_phone;

    /// <summary>
    /// Typed view of the request's profile. The cast throws InvalidCastException if the configured
    /// profile object is of another type, and yields null when Context.Profile is null.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    /// <summary>
    /// Typed view of the running HttpApplication as the compiled Global.asax class, giving access
    /// to members declared there; the cast throws InvalidCastException if the application object is
    /// of another type.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Doubles each single quote, so a value placed inside a quoted SQL literal stays one literal.
    /// For example, O'Neil becomes O''Neil. Use it only for text wrapped in quotes; it does nothing
    /// for values placed outside quotes.
    /// </summary>
    private static string SqlText(string value)
    {
        // Replace returns a new string and leaves the argument unchanged. Every caller passes the
        // result of ToString() on a session value, so a missing session key fails before this line
        // with NullReferenceException rather than inside it.
        return value.Replace("'", "''");
    }

    /// <summary>
    /// Keeps only digits, commas and slashes and drops everything else, spaces included. For
    /// example, "3, 7;x" becomes "3,7". A value with none of these characters becomes an empty
    /// string, so callers fall back to "0" where an empty result would leave an empty IN ().
    /// </summary>
    private static string SqlNumeric(string value)
    {
        // The builder collects the kept characters in their original order. For example,
        // "2024-03-25" becomes "20240325" because the dashes are dropped, and "25/03/2024" passes
        // through unchanged because slashes are kept.
        System.Text.StringBuilder result = new System.Text.StringBuilder();
        foreach (char ch in value)
        {
            // The tests compare UTF-16 code units, so only the ASCII digits 0 to 9 pass; digits
            // from other scripts, minus signs and decimal points are all dropped, which means "-5"
            // becomes "5" and "1.5" becomes "15".
            if ((ch >= '0' && ch <= '9') || ch == ',' || ch == '/')
            {
                result.Append(ch);
            }
        }
        // An empty or all-rejected input returns an empty string, not null, so callers can test
        // Length without a null check.
        return result.ToString();
    }

    /// <summary>
    /// All work happens on the first GET only. Postbacks from the viewer's paging and export reuse
    /// the report already set up, so no data is loaded again.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The title is set before the postback test, so it is applied on every request, including
        // postbacks from the viewer toolbar.
        this.Title = "vietnameseReport->:vietnameseReport Viewer";
        // Stops the browser from caching report output, so a back-navigation does not show another
        // user's or another period's data.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Each report branch below is a separate if rather than an else if, so every test is
        // evaluated; the single value in Session["ReportName"] decides which blocks actually run.
        if (!IsPostBack)
        {
            // Without a logged-in user id there is no connection string or permission list in
            // session, so the request leaves before any query runs.
            if (Session["uid"] == null)
            {
                // Response.Redirect with only a URL ends the response by throwing
                // ThreadAbortException, so execution normally leaves Page_Load here; the return
                // that follows only matters if that abort does not happen.
                Response.Redirect("Default.aspx");
                return;
            }
            // Master-data branches such as this one call a BusinessObject print method with no
            // arguments, so their rows are not narrowed by Branch_per, Company_per or Temp_EmpId
            // in this page.
            if (Session["ReportName"] == "Department")
            {
                // The DataTable is produced entirely by the BusinessObject call; its columns must
                // match the fields the DepartmentReport layout reads.
                DataTable dtDepartment = BusinessObject.SelectMst_DepartmentPrint();
                DataSet dsDepartment = new DataSet();
                // DataTable.Tables.Add throws ArgumentException if the table already belongs to
                // another DataSet, so the table returned by the call must be a fresh one;
                // Tables[0] below is this same table object.
                dsDepartment.Tables.Add(dtDepartment);
                // The first ReportDataSource argument must match the dataset name declared inside
                // the .rdlc file. A mismatch makes the viewer report a missing data source instead
                // of rendering.
                ReportDataSource datasourceDepartment = new ReportDataSource("DepartmentReport", dsDepartment.Tables[0]);
                // The path is relative and points into the vietnameseReport folder; the file name
                // and the dataset name passed to ReportDataSource must both agree with the layout
                // for rendering to succeed.
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/DepartmentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceDepartment);
                // Only a few branches set Visible explicitly; the others leave the viewer's
                // visibility as the markup declares it.
                ReportViewer1.Visible = true;
                // Refresh makes the viewer process the report again with the path and data source
                // just set, so it must come after both assignments.
                ReportViewer1.LocalReport.Refresh();
            }
            // The key must match the stored session string character for character, including this
            // spelling; any other spelling falls through every branch and the viewer stays empty.
            if (Session["ReportName"] == "Desgnation")
            {
                DataTable dtDesingnation = BusinessObject.SelectMst_DesignationPrint();
                DataSet dsDesingnation = new DataSet();
                dsDesingnation.Tables.Add(dtDesingnation);
                // This layout reads its rows from a dataset named DesigReport, unlike the DataSet…
                // naming pattern used by most other branches.
                ReportDataSource datasourceDesingnation = new ReportDataSource("DesigReport", dsDesingnation.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/DesigReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceDesingnation);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Branch")
            {
                // Branch_per is a comma list of branch ids. It is reduced to digits and commas,
                // and "0" is used when nothing is left, so the IN clause always has at least one
                // value. This line throws if Branch_per is absent from session.
                string strBranchPerId = SqlNumeric(Session["Branch_per"].ToString());
                if (strBranchPerId.Length <= 0)
                {
                    strBranchPerId = "0";
                }
                // Session["con"] holds the connection string used by every direct query here; a
                // missing key throws NullReferenceException. For example, Branch_per " 4, 9 " is
                // reduced to "4,9", giving BranchId in(4,9), and a value such as "abc" leaves
                // nothing, so the clause becomes in(0). Rows are sorted by branch name.
                DataTable dtBranch = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), " SELECT [Branch_Name],[Address],[PhoneNo],[EmailId]  FROM dbo.Mst_Branch where BranchId in(" + strBranchPerId + ") Order by [Branch_Name]  ");
                DataSet dsBranch = new DataSet();
                dsBranch.Tables.Add(dtBranch);
                ReportDataSource datasourceBranch = new ReportDataSource("DataSetBranch", dsBranch.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/ReportBranch.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceBranch);
                ReportViewer1.LocalReport.Refresh();
            }
            // Grade, employment type, shift, holiday and leave type branches follow the same
            // pattern as Department: an argument-free print call, a DataSet wrapper and one named
            // data source.
            if (Session["ReportName"] == "Grade")
            {
                DataTable dtGrade = BusinessObject.SelectMst_GradePrint();
                DataSet dsGrade = new DataSet();
                dsGrade.Tables.Add(dtGrade);
                ReportDataSource datasourceGrade = new ReportDataSource("DataSetGrade", dsGrade.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/ReportGrade.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceGrade);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "EmploymentType")
            {
                DataTable dtEmploymentType = BusinessObject.SelectMst_EmploymentTypePrint();
                DataSet dsEmploymentType = new DataSet();
                dsEmploymentType.Tables.Add(dtEmploymentType);
                ReportDataSource datasourceEmploymentType = new ReportDataSource("DataSetEmploymentType", dsEmploymentType.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/ReportEmploymentType.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceEmploymentType);
                ReportViewer1.LocalReport.Refresh();
            }

            // Shift rows come from SelectMst_ShiftPrint and bind as DataSetShiftDetails to the
            // shift details layout.
            if (Session["ReportName"] == "ShiftDetail")
            {
                DataTable dtShifts = BusinessObject.SelectMst_ShiftPrint();
                DataSet dsShifts = new DataSet();
                dsShifts.Tables.Add(dtShifts);
                ReportDataSource datasourceShifts = new ReportDataSource("DataSetShiftDetails", dsShifts.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/ReportShiftDetails.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceShifts);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "Company")
            {
                string str = "";
                // An empty Company_per becomes "0", which keeps IN (...) valid and matches no
                // company id of 0.
                if (Session["Company_per"].ToString().Length > 0)
                {
                    // The permission list is cleaned after the emptiness test, so the test sees
                    // the raw session text. For example, "12, 15" becomes "12,15" and the query
                    // reads Companyid in(12,15). A missing Company_per key throws
                    // NullReferenceException at the ToString call above.
                    str = SqlNumeric(Session["Company_per"].ToString());
                }
                else
                {
                    str = "0";
                }
                // Returns the company's printable registration fields, such as VAT and PAN
                // numbers, together with its address and phone, sorted by company name.
                DataTable dtCompany = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), " SELECT [CompanyName],[Description],[Address],[PhoneNo] ,[Vat_No],[Pf_No],[Tan_No],[Reg_No],[Esi_No],[Pan_No]  FROM dbo.Mst_Company  Where Companyid in(" + str + ")  Order by [CompanyName] ");
                DataSet dsCompany = new DataSet();
                dsCompany.Tables.Add(dtCompany);
                ReportDataSource datasourceCompany = new ReportDataSource("CompanyReportDataset", dsCompany.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/CompanyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceCompany);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "Holiday")
            {
                // Holiday rows come from SelectMst_HolidayPrint with no date filter, so the report
                // lists whatever that method returns for all periods.
                DataTable dtHoilday = BusinessObject.SelectMst_HolidayPrint();
                DataSet dsHoilday = new DataSet();
                dsHoilday.Tables.Add(dtHoilday);
                ReportDataSource datasourceHoilday = new ReportDataSource("DataSetHoliDays", dsHoilday.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/ReportHoliDays.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceHoilday);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "LeaveType")
            {
                // The leave type master list binds as DataSetLeaveType; like the other master
                // reports it takes no session filters.
                DataTable dtLeaveType = BusinessObject.SelectMst_LeaveTypePrint();
                DataSet dsLeaveType = new DataSet();
                dsLeaveType.Tables.Add(dtLeaveType);
                ReportDataSource datasourceLeaveType = new ReportDataSource("DataSetLeaveType", dsLeaveType.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/ReportLeaveType.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceLeaveType);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Employee")
            {
                string strbranchid1 = "";
                // Unlike the Branch block, a missing Branch_per is tolerated here. It is written
                // back to session as "0" so later reads of the key find a value.
                if (Session["Branch_per"] != null)
                {
                    // The same cleaning as the Branch branch: for example, "2,5" stays "2,5",
                    // while a value with no digits or commas becomes empty and is then replaced by
                    // "0".
                    strbranchid1 = SqlNumeric(Session["Branch_per"].ToString());
                    if (strbranchid1.Length == 0)
                    {
                        strbranchid1 = "0";
                    }

                }
                else
                {
                    // Writing "0" back into session means a later request that reads Branch_per,
                    // in either this branch or the Branch branch, finds a value instead of null.
                    Session["Branch_per"] = "0";
                    strbranchid1 = "0";
                }


                // The inner joins drop any employee whose company, department, designation,
                // branch, office time policy or shift row is missing. Such employees never appear
                // in this report.
                DataTable dsEmp = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "   select a.PhoneNo as ShiftName ,empname,FatherName,EmpCode,CardNo,convert(char(10),DateofJoin,103) as DateofJoin,   convert(char(10),ShiftStartDate,103) as ShiftStartDate,  b.CompanyName,c.Dept_Name,d.Desig_Name,e.Branch_Name,f.OfficeTimePolicyName,  g.ShiftName,a.ShiftType,g.FirstOffDay,g.SecondOffDayType,g.SecondOffDay,g.SecondWeekOffDays  From dbo.mst_employee a,dbo.Mst_Company b,dbo.Mst_Department C,dbo.Mst_Designation d,dbo.Mst_Branch e,   dbo.Mst_EmpOfficeTime f,dbo.Mst_Shift g  where a.CompanyId=b.CompanyId and a.DeptId =c.DeptId and a.DesigId=d.DesigId  and a.branchid=e.BranchId and a.OTimePoliceId =f.OTimePoliceId and a.shiftid=g.ShiftId and a.branchid in(" + strbranchid1 + ") order by EmpCode   ");
                // The employee table carries joining and shift start dates as dd/mm/yyyy text
                // (style 103) and is ordered by EmpCode; it binds under DataSetEmployeeReport.
                DataSet dsEmployee = new DataSet();
                dsEmployee.Tables.Add(dsEmp);


                ReportDataSource datasourceEmp = new ReportDataSource("DataSetEmployeeReport", dsEmployee.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/ReportEmployee.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceEmp);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Emptimepolicy")
            {
                // The office time policy list comes from Selectmst_employeeTimePolicyPrint and
                // renders with the ReporOfficeTimePolicy layout, whose file name is used exactly
                // as spelled.
                DataTable dtOfficeTome = BusinessObject.Selectmst_employeeTimePolicyPrint();
                DataSet dsOfficeTome = new DataSet();
                dsOfficeTome.Tables.Add(dtOfficeTome);
                ReportDataSource datasourceOfficeTome = new ReportDataSource("DataSetOfficeTomePolicy", dsOfficeTome.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/ReporOfficeTimePolicy.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceOfficeTome);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Dailyperfomence")
            {
                // The date string is passed to the BusinessObject method as it is stored in
                // session, so its expected format is whatever that method requires; a missing
                // rptfrdt key throws NullReferenceException.
                DataTable dtDailyperfomence = BusinessObject.Select_DailyPerformanceReportPrint(Session["rptfrdt"].ToString());
                DataSet dsDailyperfomence = new DataSet();
                dsDailyperfomence.Tables.Add(dtDailyperfomence);
                ReportDataSource datasourceDailyperfomence = new ReportDataSource("ReportDailyperfomenceDs1", dsDailyperfomence.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/ReportDailyperfomence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceDailyperfomence);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyAttendence")
            {
                // Daily attendance follows the same single-date pattern as daily performance,
                // differing only in the method called, the dataset name and the layout.
                DataTable dtDailyAttendence = BusinessObject.Select_DailyAttendenceReportPrint(Session["rptfrdt"].ToString());
                DataSet dsDailyAttendence = new DataSet();
                dsDailyAttendence.Tables.Add(dtDailyAttendence);
                ReportDataSource datasourceDailyAttendence = new ReportDataSource("DataSetDailyAttendence", dsDailyAttendence.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/ReportDailyAttendence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceDailyAttendence);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "NytShiftReportWithDate")
            {
                // The date is compared as dd/mm/yyyy text (style 103), so rptfrdt must be in that
                // same format for rows to match.
                string qry25 = "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,convert(char(10),IN1,103)as Datein,convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,103)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(varchar(10),t.dateoffice,103)='" + SqlText(Session["rptfrdt"].ToString()) + "' order by e.empcode,e.cardno   ";
                // Each matching attendance row is joined to its employee, department, company and
                // branch, and to Temp_empid; DISTINCT drops exact duplicate rows, and the six
                // constant 't' columns supply fixed text for fields the layout reads.
                DataTable dtShiftWithDate = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), qry25);
                DataSet dsShiftWithDate = new DataSet();
                dsShiftWithDate.Tables.Add(dtShiftWithDate);
                // The monthly night-shift branch uses this same dataset name with the same column
                // names, but it formats Datein and DateOut as yyyy-mm-dd (style 120) instead of
                // dd/mm/yyyy.
                ReportDataSource datasourceShiftWithDate = new ReportDataSource("DailyNytReportDataSet", dsShiftWithDate.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/DailyNytReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceShiftWithDate);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MNytShiftReportWithDate")
            {
                // Style 101 reads mm/dd/yyyy, and BETWEEN compares the dates, not the strings.
                // The bounds must be in mm/dd/yyyy form.
                string qry252 = "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,  convert(char(10),IN1,120)as Datein,convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,120)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)  And  convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101) order by e.empcode,e.cardno   ";
                // For example, rptfrdt 03/01/2024 and rpttodt 03/31/2024 cover March 1 to March 31
                // inclusive, because dateoffice is first cut to its date part before the BETWEEN
                // test.
                DataTable dts252 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), qry252);
                DataSet dsShiftWithp = new DataSet();
                dsShiftWithp.Tables.Add(dts252);
                // This branch binds to the same dataset name as the daily night-shift report but
                // renders the monthly layout.
                ReportDataSource datasourceShiftWithp = new ReportDataSource("DailyNytReportDataSet", dsShiftWithp.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/MonthlyNytReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceShiftWithp);
                ReportViewer1.LocalReport.Refresh();
            }
            // This report is not shown in the viewer. It streams an Excel file and ends the
            // response, so no later block runs for this request.
            if (Session["ReportName"] == "MNytShiftReportWithDate1")
            {

                // Temp_EmpId limits rows to the employee ids held in that table at query time. The
                // same join appears in most attendance queries below.
                string qry25 = "select  Distinct ROW_NUMBER() Over (Order by empcode) As [S.N.],e.empcode  'Emp ID',e.Empname as ' First Name' ,'' as 'Middle Name' ,'' as 'Last Name', convert(char(10),IN1,120) as 'Date Of Month',convert(char(5),IN1,108)as 'Arrival Time',convert(char(5),OUT2,108) as 'Departure Time',  dbo.convertTime(t.HOURSWORKED) AS 'Total working Hrs in a day' from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)  And  convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101) order by e.empcode   ";

                // The column aliases become the spreadsheet headers: S.N., Emp ID, First Name
                // (written with a leading space), the empty Middle Name and Last Name columns, the
                // date, arrival and departure times, and the hours worked formatted by
                // dbo.convertTime.
                DataTable dtShiftWithDate = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), qry25);
                DataSet dsShiftWithDate = new DataSet();
                dsShiftWithDate.Tables.Add(dtShiftWithDate);

                #region ExportToExcelForNytTran
                // The DataGrid is created in code and never added to the page, and with its
                // default settings it generates one column for each column of the bound DataTable.
                System.Web.UI.WebControls.DataGrid dg = new System.Web.UI.WebControls.DataGrid();
                dg.DataSource = dtShiftWithDate;
                // DataBind builds the grid rows from the table at this point; binding must come
                // before RenderControl, or the rendered output has no rows.
                dg.DataBind();

                // DateTime.Now.Date prints with a time part and date slashes. The slashes are
                // removed on the next line, because a slash cannot appear in a download file name.
                string filename = "BooksList-" + DateTime.Now.Date + ".xls";
                // Only slashes are removed. For example, in a culture that prints 25/03/2024
                // 00:00:00, the name becomes BooksList-25032024 00:00:00.xls, keeping the space
                // and colons from the time part.
                filename = filename.Replace("/", "");
                // Clearing buffered content first keeps page markup out of the file. The DataGrid
                // HTML written below is what the client opens as a spreadsheet.
                Response.ClearContent();
                // With buffering on, the header and body written below are held until Response.End
                // flushes them together.
                Response.Buffer = true;
                Response.AddHeader("content-disposition", "attachment; filename=" + filename);
                // The body written below is an HTML table rather than a binary workbook; this
                // content type and the attachment header lead the client to open it as a
                // spreadsheet.
                Response.ContentType = "application/vnd.ms-excel";
                // The response ends before the page would render, so view state never reaches the
                // file either way.
                this.EnableViewState = false;

                System.IO.StringWriter objStringWriter = new System.IO.StringWriter();
                HtmlTextWriter objHtmlTextWriter = new HtmlTextWriter(objStringWriter);
                dg.HeaderStyle.Font.Bold = true;
                // RenderControl writes the grid's table markup, with the bold header row, into the
                // StringWriter through the HtmlTextWriter, so the HTML can be sent after the style
                // block.
                dg.RenderControl(objHtmlTextWriter);
                // The style block is written before the table so the cell borders and centring
                // apply when the HTML opens as a worksheet.
                Response.Write("<style> TABLE { border:dotted 1px #999; } TD { border:dotted 1px #D5D5D5; text-align:center } </style>");
                // The grid HTML goes out after the style block, so the whole file is the style
                // element followed by a single table.
                Response.Write(objStringWriter.ToString());
                // Response.End stops the request here by throwing ThreadAbortException, so the
                // statement after it never runs.
                Response.End();
                dg = null;

                #endregion


            }
            if (Session["ReportName"] == "DailyPresent")
            {
                // The present report calls Select_DailyAbsetismReportPrint1, while the absent
                // report below calls Select_DailyAbsetismReportPrint without the suffix; the two
                // methods are separate even though their names differ only by that digit.
                DataTable dtDailyPresent = BusinessObject.Select_DailyAbsetismReportPrint1(Session["rptfrdt"].ToString());
                DataSet dsDailyPresent = new DataSet();
                dsDailyPresent.Tables.Add(dtDailyPresent);
                ReportDataSource datasourceDailyPresent = new ReportDataSource("DataSetDailyPresent", dsDailyPresent.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/ReportDailyPresent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceDailyPresent);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "dailyAbsent")
            {
                // The daily absent list takes the same single date and binds under
                // DailyAbsentReportDataSet.
                DataTable dtDailyAbsent = BusinessObject.Select_DailyAbsetismReportPrint(Session["rptfrdt"].ToString());
                DataSet dsDailyAbsent = new DataSet();
                dsDailyAbsent.Tables.Add(dtDailyAbsent);
                ReportDataSource datasourceDailyAbsent = new ReportDataSource("DailyAbsentReportDataSet", dsDailyAbsent.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/DailyAbsentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceDailyAbsent);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyPunhingreport")
            {
                // The date is trimmed before quoting, and the comparison uses mm/dd/yyyy text
                // (style 101), so rptfrdt must arrive in that form.
                string qry = "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime], Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks], Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay], Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate, Ta.LEAVECODE as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as CompanyName,dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as Branch_Name, Ta.LUNCHLATEARRIVAL,ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED,des.Desig_name,Right(CONVERT(VARCHAR(5),Ta.punch1,108),7)    as temp1,Right(CONVERT(VARCHAR(5),Ta.punch2,108),7)    as temp2,Right(CONVERT(VARCHAR(5),Ta.punch3,108),7)    as temp3,Right(CONVERT(VARCHAR(5),Ta.punch4,108),7)    as temp4,Right(CONVERT(VARCHAR(5),Ta.Punch5,108),7) as punch5,Right(CONVERT(VARCHAR(5),Ta.Punch6,108),7) as punch6,Right(CONVERT(VARCHAR(5),Ta.Punch7,108),7) as punch7,Right(CONVERT(VARCHAR(5),Ta.Punch8,108),7) as punch8,Right(CONVERT(VARCHAR(5),Ta.Punch9,108),7) as punch9,Right(CONVERT(VARCHAR(5),Ta.Punch10,108),7) as punch10,Right(CONVERT(VARCHAR(5),Ta.Punch11,108),7) as punch11,Right(CONVERT(VARCHAR(5),Ta.Punch12,108),7) as punch12,Right(CONVERT(VARCHAR(5),Ta.Punch13,108),7) as punch13,Right(CONVERT(VARCHAR(5),Ta.Punch14,108),7) as punch14,Right(CONVERT(VARCHAR(5),Ta.Punch15,108),7) as punch15,Right(CONVERT(VARCHAR(5),Ta.Punch16,108),7) as punch16,Right(CONVERT(VARCHAR(5),Ta.Punch17,108),7) as punch17,Right(CONVERT(VARCHAR(5),Ta.Punch18,108),7) as punch18 FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,dbo.Mst_Designation des,dbo.Temp_EmpId e where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId and des.desigid=me.desigid and convert(varchar(10),ta.dateoffice,101)='" + SqlText(Session["rptfrdt"].ToString().Trim()) + "'";
                // CONVERT to VARCHAR(5) with style 108 gives hh:mi, and Right(...,7) of a
                // 5-character value returns all of it, so punch1 at 09:05 shows as 09:05. The
                // Manual column joins four flags with '+', which yields NULL if any of them is
                // NULL under SQL Server's default setting. This branch also trims the connection
                // string.
                DataTable dt55 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString().Trim(), qry);
                DataSet ds1 = new DataSet();
                ds1.Tables.Add(dt55);
                // Both the daily and the monthly punching branches bind under AllinOutDataSet2,
                // each with its own layout file.
                ReportDataSource rds1 = new ReportDataSource("AllinOutDataSet2", ds1.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/AllInoutReportNew.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyPunhingreport")
            {
                // Rearranges a dd/mm/yyyy value into mm/dd/yyyy, then strips it to digits and
                // slashes. For example, 25/03/2024 becomes 03/25/2024. The input must be at least
                // 10 characters, or Substring throws.
                string fr = SqlNumeric(Session["rptfrdt"].ToString().Substring(3, 2) + "/" + Session["rptfrdt"].ToString().Substring(0, 2) + "/" + Session["rptfrdt"].ToString().Substring(6, 4));
                // The same rearrangement is applied to the to date, for example 31/03/2024
                // becoming 03/31/2024, before it is placed in the OTAmount column.
                string fr2 = SqlNumeric(Session["rpttodt"].ToString().Substring(3, 2) + "/" + Session["rpttodt"].ToString().Substring(0, 2) + "/" + Session["rpttodt"].ToString().Substring(6, 4));
                // fr and fr2 are spliced in as quoted text, as the OTAmount and timeloss columns.
                string qrymon = "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime], Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks], Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], '" + fr2 + "' AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay], Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate, Ta.LEAVECODE as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as CompanyName,'" + fr + "' as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as Branch_Name, Ta.LUNCHLATEARRIVAL,ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED,des.Desig_name,Right(CONVERT(VARCHAR(5),Ta.punch1,108),7)    as temp1,Right(CONVERT(VARCHAR(5),Ta.punch2,108),7)    as temp2,Right(CONVERT(VARCHAR(5),Ta.punch3,108),7)    as temp3,Right(CONVERT(VARCHAR(5),Ta.punch4,108),7)    as temp4,Right(CONVERT(VARCHAR(5),Ta.Punch5,108),7) as punch5,Right(CONVERT(VARCHAR(5),Ta.Punch6,108),7) as punch6,Right(CONVERT(VARCHAR(5),Ta.Punch7,108),7) as punch7,Right(CONVERT(VARCHAR(5),Ta.Punch8,108),7) as punch8,Right(CONVERT(VARCHAR(5),Ta.Punch9,108),7) as punch9,Right(CONVERT(VARCHAR(5),Ta.Punch10,108),7) as punch10,Right(CONVERT(VARCHAR(5),Ta.Punch11,108),7) as punch11,Right(CONVERT(VARCHAR(5),Ta.Punch12,108),7) as punch12,Right(CONVERT(VARCHAR(5),Ta.Punch13,108),7) as punch13,Right(CONVERT(VARCHAR(5),Ta.Punch14,108),7) as punch14,Right(CONVERT(VARCHAR(5),Ta.Punch15,108),7) as punch15,Right(CONVERT(VARCHAR(5),Ta.Punch16,108),7) as punch16,Right(CONVERT(VARCHAR(5),Ta.Punch17,108),7) as punch17,Right(CONVERT(VARCHAR(5),Ta.Punch18,108),7) as punch18 FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,dbo.Mst_Designation des,dbo.Temp_EmpId e where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId and des.desigid=me.desigid and convert(datetime,convert(varchar(10),ta.dateoffice,101),101) between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString().Trim()) + "',101)  and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)  order by  dateoffice";
                // The monthly rows are ordered by dateoffice, with punch columns formatted as in
                // the daily query; fr and fr2 travel in the result as the timeloss and OTAmount
                // column values.
                DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString().Trim(), qrymon);
                DataSet ds1 = new DataSet();
                ds1.Tables.Add(dt);
                ReportDataSource rds1 = new ReportDataSource("AllinOutDataSet2", ds1.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/AllInoutReportNewMonthly.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Accessreportwithlocation")
            {
                // Raw punches join to employees by card number and to mst_machineType1 by machine
                // number, so punches from a machine with no row in that table are left out; rows
                // are ordered by employee code and then punch time.
                string qry = "select  t.MachineNo,Branch_name as Location,Empcode,empname as EmployeeName,convert(char(10),punchdatetime,103) as 'Visit-Date',convert(char(5),punchdatetime,108) as 'Visit-Time' from  tran_machinerawpunch t , mst_employee e, mst_machineType1 m ,mst_branch B where t.cardno=e.cardno and e.branchid=B.branchid    And  m.machineno=t.machineno and  convert(datetime,convert(varchar(10),punchdatetime,101),101)  Between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101) And   convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101) Order by Empcode , punchdatetime";
                DataTable dtAccesslocation = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString().Trim(), qry);
                DataSet dsAccesslocation = new DataSet();
                dsAccesslocation.Tables.Add(dtAccesslocation);
                ReportDataSource datasourceAccesslocation = new ReportDataSource("DailypunchingDataSet", dsAccesslocation.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/AccessReportwithlocation.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceAccesslocation);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyOverTime")
            {
                // Daily overtime and the daily overtime summary both call
                // Select_DailyOverTimeReportPrint with the same date; only the dataset name and
                // the layout differ between the two branches.
                DataTable dtDailyOvertime = BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());
                DataSet dsDailyOvertime = new DataSet();
                dsDailyOvertime.Tables.Add(dtDailyOvertime);
                ReportDataSource datasourceDailyOvertime = new ReportDataSource("DataSetDaily_ot_Time", dsDailyOvertime.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/ReportDaily_ot_Time.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceDailyOvertime);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Dailyovertimesummay")
            {
                DataTable dtDailyOvertimeSummary = BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());
                DataSet dsDailyOvertimeSummary = new DataSet();
                dsDailyOvertimeSummary.Tables.Add(dtDailyOvertimeSummary);
                ReportDataSource datasourceDailyOvertimeSummary = new ReportDataSource("DataSetDailyOT", dsDailyOvertimeSummary.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/ReportDailyOTSummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceDailyOvertimeSummary);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyDepartmentwisesummary")
            {
                // The department-wise daily summary takes the single date and binds under
                // DataSetDailyDepartmentwisesummary.
                DataTable dtDailyDepartmentSummary = BusinessObject.Select_DailyDeptwiseReportPrint(Session["rptfrdt"].ToString());
                DataSet dsDailyDepartmentSummary = new DataSet();
                dsDailyDepartmentSummary.Tables.Add(dtDailyDepartmentSummary);
                ReportDataSource datasourceDailyDepartmentSummary = new ReportDataSource("DataSetDailyDepartmentwisesummary", dsDailyDepartmentSummary.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/ReportDailyDepartmentwisesummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceDailyDepartmentSummary);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyLateArrival")
            {
                // Late arrival rows come from Select_DailyLateArrival for the one date in rptfrdt.
                DataTable dtDailyLateArrival = BusinessObject.Select_DailyLateArrival(Session["rptfrdt"].ToString());
                DataSet dsDailyLateArrival = new DataSet();
                dsDailyLateArrival.Tables.Add(dtDailyLateArrival);
                ReportDataSource datasourceDailyLateArrival = new ReportDataSource("DataSetDailyLateArrival", dsDailyLateArrival.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/ReportDailyLateArrival.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceDailyLateArrival);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyEarlyDeparture")
            {
                // Early departure rows come from Select_DailyEarlyDeparture for the one date in
                // rptfrdt.
                DataTable dtDailyEarlyDeparture = BusinessObject.Select_DailyEarlyDeparture(Session["rptfrdt"].ToString());
                DataSet dsDailyEarlyDeparture = new DataSet();
                dsDailyEarlyDeparture.Tables.Add(dtDailyEarlyDeparture);
                ReportDataSource datasourceDailyEarlyDeparture = new ReportDataSource("DataSetDailyEarlyDeparture", dsDailyEarlyDeparture.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/ReportDailyEarlyDeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceDailyEarlyDeparture);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyEarlyDeparture")
            {
                DataTable dtDailyEarlyDeparture = BusinessObject.Select_DailyEarlyDeparture(Session["rptfrdt"].ToString());
                DataSet dsDailyEarlyDeparture = new DataSet();
                dsDailyEarlyDeparture.Tables.Add(dtDailyEarlyDeparture);
                ReportDataSource datasourceDailyEarlyDeparture = new ReportDataSource("DataSetDailyEarlyDeparture", dsDailyEarlyDeparture.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/ReportDailyEarlyDeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceDailyEarlyDeparture);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "AllIn_OutReport")
            {
                // Runs a stored procedure by name with the date as its single quoted argument.
                DataTable dtAllIn_Out = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Seelct_In_Out_Table_Print  '" + SqlText(Session["rptfrdt"].ToString()) + "'");
                DataSet dsAllIn_Out = new DataSet();
                dsAllIn_Out.Tables.Add(dtAllIn_Out);
                ReportDataSource datasourceAllIn_Out = new ReportDataSource("DailyAll_InOutReportDataSet", dsAllIn_Out.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/DailyAll_InOutReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceAllIn_Out);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "OutDutyReport")
            {
                // The last argument selects the break kind passed to Select_BreakSummaryReport.
                // OutDuty uses 3 and the tea reports use 1. The same date is passed as both bounds
                // for a single-day report.
                DataTable dttea = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 3);
                // The DataTable is bound directly here; wrapping it in a DataSet first, as other
                // blocks do, makes no difference to the viewer.
                ReportDataSource dstea = new ReportDataSource("TeaDailyReportDataSet", dttea);
                // Out-duty rows are rendered with the out-duty daily layout while reusing the tea
                // report's dataset name, so both layouts bind under TeaDailyReportDataSet.
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/OutDutyDailyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dstea);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "LunchReport")
            {
                // The same date fills both fromDate and todate, so the layout shared with the
                // monthly break report prints a one-day range.
                DataTable dttea11 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select Empname,e.empid,e.cardno,e.empname,b.shiftcode,branch_name,companyname,dept_name,desig_name " + " ,convert(char(10),dateoffice,103) as dateoffice, '" + SqlText(Session["rptfrdt"].ToString()) + "' as fromDate,'" + SqlText(Session["rptfrdt"].ToString()) + "' as todate,CONVERT(char(5),Break1in,108) as Break1in,CONVERT(char(5),Break1out,108) as Break1out,CONVERT(char(5),Break2in,108) as Brach2in,CONVERT(char(5),Break2out,108) as Break1out,SUBSTRING(CONVERT(VARCHAR(20),(Break1out - Break1in),120),12,5)AS dur1, SUBSTRING(CONVERT(VARCHAR(20),(" + " Break2out - Break2in),120),12,5)AS dur2,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from BreakDetails  b , mst_employee e ,temp_empid t,mst_department dept" + ",mst_designation des, mst_company c,mst_branch b1 where e.empid=b.empid   and t.empid=e.empid   and e.deptid=dept.deptid  and e.desigid=des.desigid    and e.companyid=c.companyid  and e.branchid=b1.branchid and convert(char(10),dateoffice,101)='" + SqlText(Session["rptfrdt"].ToString()) + "'");
                // dur1 subtracts the break datetimes, formats the result with style 120 and takes
                // characters 12 to 16. For example, Break1in 13:00 and Break1out 13:45 give
                // 1900-01-01 00:45:00, so dur1 reads 00:45. Rows are limited to the dd/mm text
                // date matched in style 101.
                ReportDataSource dstea11 = new ReportDataSource("NewBreakWiseReportDataSet", dttea11);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/NewBreakWiseReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dstea11);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "TearReport")
            {
                // Break kind 1 with the same date as both bounds produces the one-day tea report.
                DataTable dttea = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 1);
                ReportDataSource dstea = new ReportDataSource("TeaDailyReportDataSet", dttea);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/TeaDailyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dstea);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyTeaReport")
            {
                // The monthly tea report passes both session dates, so the range spans from
                // rptfrdt to rpttodt.
                DataTable dttea = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 1);
                ReportDataSource dstea = new ReportDataSource("TeaDailyReportDataSet", dttea);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/TeaMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dstea);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyOutDutyReport")
            {
                // The monthly out-duty report uses break kind 3 with the full date range.
                DataTable dttea = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 3);
                ReportDataSource dstea = new ReportDataSource("TeaDailyReportDataSet", dttea);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/OutDutyMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dstea);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyLunchReport")
            {
                // Unlike the daily lunch query, this one sets fromDate and todate from the two
                // different session dates, filters dateoffice with BETWEEN on style 101 dates and
                // orders rows by dateoffice.
                DataTable dttea11 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select Empname,e.empid,e.cardno,e.empname,b.shiftcode,branch_name,companyname,dept_name,desig_name " + " ,convert(char(10),dateoffice,103) as dateoffice, '" + SqlText(Session["rptfrdt"].ToString()) + "' as fromDate,'" + SqlText(Session["rpttodt"].ToString()) + "' as todate,CONVERT(char(5),Break1in,108) as Break1in,CONVERT(char(5),Break1out,108) as Break1out,CONVERT(char(5),Break2in,108) as Brach2in,CONVERT(char(5),Break2out,108) as Break1out,SUBSTRING(CONVERT(VARCHAR(20),(Break1out - Break1in),120),12,5)AS dur1, SUBSTRING(CONVERT(VARCHAR(20),(" + " Break2out - Break2in),120),12,5)AS dur2,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from BreakDetails  b , mst_employee e ,temp_empid t,mst_department dept" + ",mst_designation des, mst_company c,mst_branch b1 where e.empid=b.empid   and t.empid=e.empid   and e.deptid=dept.deptid  and e.desigid=des.desigid    and e.companyid=c.companyid  and e.branchid=b1.branchid and convert(datetime,convert(char(10),dateoffice,101),101) BETWEEN convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)  AND convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101) ORDER BY  dateoffice");
                ReportDataSource dstea11 = new ReportDataSource("NewBreakWiseReportDataSet", dttea11);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/monthlyNewBreakWiseReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dstea11);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Dailymanualpunch")
            {
                // The daily variant reuses the monthly procedure with equal from and to dates.
                DataTable dtdailymanualpunc = BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                // The table is bound directly under MonthlyManualPunchDs, the same name and layout
                // the monthly manual punch branch uses.
                ReportDataSource dsdailymanualpunc = new ReportDataSource("MonthlyManualPunchDs", dtdailymanualpunc);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/MonthlyManualPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsdailymanualpunc);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyManualrawData")
            {
                // Raw machine punches for one day: Select_DailyMachinePunch receives rptfrdt as
                // both bounds.
                DataTable dtRawData = BusinessObject.Select_DailyMachinePunch(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                DataSet dsRawData = new DataSet();
                dsRawData.Tables.Add(dtRawData);
                ReportDataSource datasourceRawData = new ReportDataSource("DailyMachinePunchDs", dsRawData.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/ReportDailyMachinePunch.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceRawData);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyMissPunch")
            {
                // Missing-punch rows for the single date bind under DailyMissingPunchDs.
                DataTable dtDailyMissingPunch = BusinessObject.Select_DailyMissPunch(Session["rptfrdt"].ToString());
                DataSet dsDailyMissingPunch = new DataSet();
                dsDailyMissingPunch.Tables.Add(dtDailyMissingPunch);
                ReportDataSource datasourceDailyMissingPunch = new ReportDataSource("DailyMissingPunchDs", dsDailyMissingPunch.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/DailyMissingPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceDailyMissingPunch);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlymainperformencenewfile")
            {
                // The from and to strings are passed as stored; the layout file name ends in NN
                // while the dataset name ends in DD, and both are used exactly as written.
                DataTable dtMonthlyperformence = BusinessObject.Select_monthlysubAttendenceReportPrintBravonia(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource dsMonthlyperformence = new ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", dtMonthlyperformence);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/Select_MonthlySubPerformanceReport_BravoniaNN.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthlyperformence);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlymainperformencenewfileSingle")
            {
                // The Single variant calls its own BusinessObject method and layout but binds
                // under the same dataset name as the branch above.
                DataTable dtMonthlyperformence = BusinessObject.Select_monthlysubAttendenceReportPrintBravoniaSingle(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource dsMonthlyperformence = new ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", dtMonthlyperformence);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/Select_MonthlySubPerformanceReport_BravoniaNNSingle.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthlyperformence);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlymainattendence")
            {
                // This branch expects yyyy-mm-dd input and rebuilds it as mm/dd/yyyy. For example,
                // 2024-03-25 becomes 03/25/2024. The inputs need at least 10 characters.
                string gl = Session["rptfrdt"].ToString().Substring(5, 2) + "/" + Session["rptfrdt"].ToString().Substring(8, 2) + "/" + Session["rptfrdt"].ToString().Substring(0, 4);
                // SqlText runs after the rebuild, so the quoted value is the mm/dd/yyyy form.
                string tr = SqlText(gl);
                gl = Session["rpttodt"].ToString().Substring(5, 2) + "/" + Session["rpttodt"].ToString().Substring(8, 2) + "/" + Session["rpttodt"].ToString().Substring(0, 4);
                string tr1 = SqlText(gl);
                string qry = null;


                // dt is filled once below; with fewer than 10 characters in either session date,
                // Substring throws before the query is built.
                DataTable dt = null;

                // year(dateoffice) spans the first four characters of rptfrdt and rpttodt, so a
                // range over the year end keeps both years.
                qry = "SELECT   me.EmpCode   AS PayCode,me.Empname, dept.Dept_name, ta.presentvalue,Ta.OTDuration as OverTime, ta.absentvalue,ta.leaveValue as Leave,Ta.SHIFTATTENDED AS Shift,ta.HoursWorked as Hours_Worked,Holiday_Value as Holiday, Wo_Value as WO,Right(CONVERT(VARCHAR(20),Ta.SHIFTSTARTTIME,100),7) AS [ShiftStartTime],  Ta.IN1 AS [InTime], Ta.OUT2 AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],BSalary,Ta.STATUS AS Status,  dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival],Ta.LATEARRIVAL as [Clatearrival], dbo.convertTime(Ta.OTDURATION) AS [OTDuration1],ta.otduration as [cotduration],Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival],Ta.EARLYARRIVAL  as [earlyarrival1],dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], ta.earlydeparture as [cearlydeparture],dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLunchHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],  ta.dateoffice  as PerformanceDate, Ta.LEAVECODE as Leave1 , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,dbo.convertTime(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME)) as BreakTime,dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, Ta.LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL ,ta.LEAVEVALUE as Cleave,ta.ABSENTVALUE as CAbsent,ta.presentvalue as Cpresent,(select count(*) from  Temp_EmpId) as TotalEmp , Day(dateoffice) as Days,isnull(Right(CONVERT(VARCHAR(5),Ta.IN1,108),7),'') AS [InTime1] , Ta.OUT2 AS OutTime1,Branch_Name ,c.CompanyNAme,c.address as CompanyAddress,convert(char(10),'" + tr + "',103) as temp1,convert(char(10),'" + tr1 + "',103) as temp2,left(DATENAME(dw,dateoffice),3)  as temp3,'t1' as temp4,'t1' as temp5,'t1' as temp6 FROM dbo.Tran_Attendance AS Ta , dbo.Mst_Employee AS me, dbo.Mst_Department DEPT,Temp_EmpId as e, Mst_Branch as  b,Mst_Company as c WHERE me.empid =ta.empid and  me.empid =e.empid and me.deptid =dept.deptid and  convert(datetime,convert(varchar,ta.dateoffice,101),101) between convert(datetime,'" + tr + "',101) and  convert(datetime,'" + tr1 + "',101)  And  me.Branchid=b.branchID And me.CompanyId=c.CompanyID  and  year(dateoffice) between " + SqlNumeric(Session["rptfrdt"].ToString().Substring(0, 4)) + " and " + SqlNumeric(Session["rpttodt"].ToString().Substring(0, 4)) + " order By me.empid,ta.dateoffice  ";

                // temp1 and temp2 carry the rebuilt from and to dates, temp3 is the three-letter
                // weekday from DATENAME (for example Mon), and TotalEmp repeats the Temp_EmpId row
                // count on every row. Rows are ordered by employee and date.
                dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), qry);



                // The table is bound directly, without a DataSet wrapper, under
                // MonthlyPerformanceReportDataSet.
                ReportDataSource dsMonthlyattendence = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/MonthlyAttendanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthlyattendence);
            }
            if (Session["ReportName"] == "Monthlymainperformence")
            {
                // The monthly performance, vertical performance, Form 25, overtime summary and
                // monthly statement branches all call Select_monthlysubAttendenceReportPrint with
                // the same two dates; they differ only in the layout, and for the statement also
                // in the dataset name.
                DataTable dtMonthlyperformence = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource dsMonthlyperformence = new ReportDataSource("MonthlyPerformanceReportDataSet", dtMonthlyperformence);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/MonthlyPerformanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthlyperformence);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdVerticalPerformance")
            {
                // The same data as the monthly performance report, rendered with the vertical
                // layout.
                DataTable dtMonthlyperformence = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource dsMonthlyperformence = new ReportDataSource("MonthlyPerformanceReportDataSet", dtMonthlyperformence);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/VerticalMonthlyPerformanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthlyperformence);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlymainperformencenewfile")
            {
                DataTable dtMonthlyperformence = BusinessObject.Select_monthlysubAttendenceReportPrintBravonia(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource dsMonthlyperformence = new ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", dtMonthlyperformence);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/Select_MonthlySubPerformanceReport_BravoniaNN.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthlyperformence);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlyform25")
            {
                // Form25.rdlc reads the monthly performance dataset under the same name as the
                // performance report.
                DataTable dtMonthlyperformence = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource dsMonthlyperformence = new ReportDataSource("MonthlyPerformanceReportDataSet", dtMonthlyperformence);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/Form25.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthlyperformence);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlymainovertimesummary")
            {
                // The overtime summary reuses the monthly performance data and dataset name with
                // its own layout file.
                DataTable dtMonthlyperformence = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource dsMonthlyperformence = new ReportDataSource("MonthlyPerformanceReportDataSet", dtMonthlyperformence);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/MonthlyPerformanceotReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthlyperformence);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "E-StatffWorkingDurationreport")
            {
                // The third argument chooses the staff group passed to
                // Select_MonthlyPerformanceReport_Wstaff. The E report uses "2" and the W report
                // uses "1", and both render with the same .rdlc.
                DataTable dtMonthlyperformence = BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), "2");
                ReportDataSource dsMonthlyperformence = new ReportDataSource("ReportSubMonthlyperformenceDataSet", dtMonthlyperformence);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/Report_exe_Staff_monthlyperformence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthlyperformence);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "W-StatffWorkingDurationreport")
            {
                // Group "1" selects the W staff rows; the dataset name and layout are shared with
                // the E report above.
                DataTable dtMonthlyperformence = BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), "1");
                ReportDataSource dsMonthlyperformence = new ReportDataSource("ReportSubMonthlyperformenceDataSet", dtMonthlyperformence);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/Report_exe_Staff_monthlyperformence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthlyperformence);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "monthlymainpresentreport")
            {
                DataTable dtMonthlyPresent = BusinessObject.Select_MonthlyPersentReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                // Both present and absent tables are renamed to "ss" before binding. Only the
                // ReportDataSource name is matched against the .rdlc.
                dtMonthlyPresent.TableName = "ss";
                ReportDataSource dsMonthlyPresent = new ReportDataSource("MonthlyPerformanceReportDataSet", dtMonthlyPresent);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/ReportMonthlyPresent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthlyPresent);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "monthlymainabsentreport")
            {
                DataTable dtMonthlyAbsent = BusinessObject.Select_MonthlyAbsentReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                // The absent table is renamed in the same way as the present table before binding.
                dtMonthlyAbsent.TableName = "ss";
                ReportDataSource dsMonthlyAbsent = new ReportDataSource("MonthlyPerformanceReportDataSet", dtMonthlyAbsent);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/ReportMonthlyAbsent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthlyAbsent);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlymainearlydeparture")
            {
                // Early departures across the range bind under
                // ReportsubmonthlyearlydepartureDataSet.
                DataTable dtMonthlyearlydeparture = BusinessObject.Select_MonthlyEarlydeparture(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource dsMonthlyearlydeparture = new ReportDataSource("ReportsubmonthlyearlydepartureDataSet", dtMonthlyearlydeparture);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/Reportsubmonthlyearlydeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthlyearlydeparture);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "monthlymainlatearrival")
            {
                // Late arrivals across the range come from Select_latearrival and bind under
                // ReportsubmonthlylatearrivalDataSet.
                DataTable dtMonthlylatearrival = BusinessObject.Select_latearrival(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource dsMonthlylatearrival = new ReportDataSource("ReportsubmonthlylatearrivalDataSet", dtMonthlylatearrival);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/Reportsubmonthlylatearrival.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthlylatearrival);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "OptEmpwiseinExcel")
            {

                // Slashes are removed so the value compares as compact text against style 112
                // (yyyymmdd). This only lines up if rptfrdt was already in year-month-day order,
                // such as 2024/03/25 becoming 20240325.
                string strrptfrdt = SqlText(Session["rptfrdt"].ToString().Replace("/", ""));
                // Both bounds are taken from rptfrdt, so the range covers a single day.
                string strrpttodt = SqlText(Session["rptfrdt"].ToString().Replace("/", ""));
                // Status shows Present only when the stored status is exactly P; every other
                // status, leave or holiday codes included, is shown as Absent. Times are hh:mi
                // text and durations are formatted by dbo.convertTime.
                DataTable dt77799 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "SELECT   convert(varchar,ta.dateoffice,103) as Date, me.EmpCode AS 'Employee Code',  me.EmpName AS 'Employee Name',dept_name as Department ,convert(char(3),Ta.SHIFTATTENDED) AS Shift,  Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime],dbo.convertTime(Ta.HOURSWORKED) AS Duration,dbo.convertTime(Ta.LATEARRIVAL) AS 'Late By', dbo.convertTime(Ta.EARLYDEPARTURE) as 'Early By',CASE WHEN ta.Status='P' THEN 'Present' ELSE 'Absent' END  as Status ,dbo.convertTime(Ta.OTDURATION) AS Overtime FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e  where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between '" + strrptfrdt + "' and '" + strrpttodt + "' ");
                // With no rows, no file is sent and the page renders as normal with an empty
                // viewer.
                if (dt77799.Rows.Count > 0)
                {
                    // The download always uses this fixed name, so repeated exports save under the
                    // same file name on the client.
                    string filename = "EmployeeLIst.xls";
                    System.IO.StringWriter tw1 = new System.IO.StringWriter();
                    HtmlTextWriter hw1 = new HtmlTextWriter(tw1);
                    System.Web.UI.WebControls.DataGrid dgGrid = new System.Web.UI.WebControls.DataGrid();
                    dgGrid.DataSource = dt77799;
                    dgGrid.DataBind();

                    //Get the HTML for the control.
                    dgGrid.RenderControl(hw1);
                    //Write the HTML back to the browser.
                    Response.ContentType = "application/vnd.ms-excel";
                    // Unlike the export above, this one does not clear buffered content first or
                    // turn buffering on before writing.
                    Response.AppendHeader("Content-Disposition", "attachment; filename=" + filename);
                    // View state is switched off for the same reason as in the first export: the
                    // response ends before the page renders.
                    this.EnableViewState = false;
                    Response.Write(tw1.ToString());
                    // Response.End ends the request after the file is written, as in the export
                    // above.
                    Response.End();
                }
            }
            if (Session["ReportName"] == "DailyEmpDateWiseSummary")
            {

                // For example, rptfrdt 2024/03/25 becomes 20240325, which compares as text against
                // the yyyymmdd value produced by style 112.
                string strrptfrdt1 = SqlText(Session["rptfrdt"].ToString().Replace("/", ""));
                // Both bounds come from rptfrdt, so this summary covers one day even though its
                // layout is named monthly.
                string strrpttodt1 = SqlText(Session["rptfrdt"].ToString().Replace("/", ""));
                // Some aliases carry other data: Leave holds the company id, BreakTime the company
                // name and LUNCHEARLYDEPARTURE the branch name, so the layout reads those values
                // under those field names. OTDuration falls back to 0 when it is NULL.
                DataTable dtMonthlyDateSummary = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime],   Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],   Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture],   dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],isnull(Ta.OTDURATION,0) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],    Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate,  me.companyId as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as BreakTime,  dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL,  ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED  FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e  where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between '" + strrptfrdt1 + "' and '" + strrpttodt1 + "' ");
                DataSet dsMonthlyDateSummary = new DataSet();
                dsMonthlyDateSummary.Tables.Add(dtMonthlyDateSummary);
                // The date-wise summary binds under the same dataset name as the daily performance
                // report, ReportDailyperfomenceDs1.
                ReportDataSource datasourceMonthlyDateSummary = new ReportDataSource("ReportDailyperfomenceDs1", dsMonthlyDateSummary.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/MonthlyDateWiseSummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasourceMonthlyDateSummary);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "MonthlyOvertimeReport")
            {
                // Monthly overtime rows for the range bind under MonthlyOvertimeDataSet.
                DataTable dtMonthlyOvertimeReport = BusinessObject.Select_monthlyovertimeReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource dsMonthlyOvertimeReport = new ReportDataSource("MonthlyOvertimeDataSet", dtMonthlyOvertimeReport);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/MonthlyOvertimeReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthlyOvertimeReport);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyMissPunch")
            {
                // Monthly missing punches bind under MonthyMissPunchDs; the dataset and file names
                // are used exactly as spelled.
                DataTable dtMonthlyMissPunch = BusinessObject.Select_MonthlyMissPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource dsMonthlyMissPunch = new ReportDataSource("MonthyMissPunchDs", dtMonthlyMissPunch);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/MonthyMissPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthlyMissPunch);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyManualPunch")
            {
                // The monthly manual punch report passes both dates to the method the daily manual
                // punch branch also calls.
                DataTable dtMonthlyManualPunch = BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource dsMonthlyManualPunch = new ReportDataSource("MonthlyManualPunchDs", dtMonthlyManualPunch);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/MonthlyManualPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthlyManualPunch);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyMachinePunch")
            {
                // Punches join to employees by card number, not employee id. A card number shared
                // by two employees repeats rows.
                DataTable dtMonthlyMachinePunch = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select ta.Tran_MachineRawPunchId,b.EmpName,b.CardNo,convert(varchar,ta.punchdatetime,103) as [PunchDate],convert(varchar(5),ta.punchdatetime,108)  as P_Day ,  ta.isManual,b.EmpCode as Paycode,ta.MachineNo  From Tran_MachineRawPunch ta ,Mst_Employee b where  b.empid in(select empid from Temp_EmpId) and  b.cardno=ta.cardno  and convert(datetime,convert(varchar,ta.punchdatetime,101),101)  between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)   and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)   Order By  ta.punchdatetime  ");
                // Rows are ordered by punch time; the data source name MonthlyMachinePunchDs must
                // match the layout.
                ReportDataSource dsMonthlyMachinePunch = new ReportDataSource("MonthlyMachinePunchDs", dtMonthlyMachinePunch);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/MonthlyMachinePunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthlyMachinePunch);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Select_LeaveDetail")
            {
                // Both bounds come from rptfrdt, so the leave detail covers one day; the monthly
                // branch below uses the same method with rpttodt as the upper bound.
                DataTable dtLeaveDetails = BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                ReportDataSource dsLeaveDetails = new ReportDataSource("Select_LeaveDetailReportDataSet", dtLeaveDetails);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/Select_LeaveDetailReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsLeaveDetails);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdMonthlyLeaveDetails")
            {
                // The monthly leave detail binds under the same dataset name as the daily one but
                // uses its own layout.
                DataTable dtLeaveDetails = BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource dsLeaveDetails = new ReportDataSource("Select_LeaveDetailReportDataSet", dtLeaveDetails);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/Monthly_LeaveDetailReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsLeaveDetails);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "YearlyAbsent")
            {
                // The year is passed as a string here; a missing Year key throws
                // NullReferenceException.
                DataTable dtYearlyabsent = BusinessObject.Select_YearlyAbsentReport(Session["Year"].ToString());
                ReportDataSource dsYearlyabsent = new ReportDataSource("YearlyAbsentDataSet", dtYearlyabsent);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/YearlyAbsentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsYearlyabsent);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Select_YearlyLeaveBal")
            {
                // Convert.ToInt32 throws FormatException if Session["Year"] is not an integer
                // string.
                DataTable dtYearlyleaveBal = BusinessObject.Select_YearlyLeaveBal(Convert.ToInt32(Session["Year"].ToString()));
                ReportDataSource dsYearlyleaveBal = new ReportDataSource("YearlyLeave_BalReportDataSet", dtYearlyleaveBal);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/YearlyLeave_BalReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsYearlyleaveBal);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "YearlyPresent")
            {
                // Yearly present rows come from Select_YearlyPresentReport with the Year string.
                DataTable dtYearlyPresent = BusinessObject.Select_YearlyPresentReport(Session["Year"].ToString());
                ReportDataSource dsYearlyPresent = new ReportDataSource("YearlyPresentDataSet", dtYearlyPresent);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/YearlyPresentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsYearlyPresent);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "MonthlyStatement")
            {
                // The salary layout is fed by the attendance print method, under the
                // SalaryReportDataSet name.
                DataTable dtSalaryReport = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource dsSalaryReport = new ReportDataSource("SalaryReportDataSet", dtSalaryReport);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/SalaryReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsSalaryReport);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdEsi")
            {
                // rptfrdt and rpttodt are parsed as integers for the paid-salary procedure, unlike
                // the date strings used by the attendance reports. A non-numeric value throws.
                DataTable dtEsiReport = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource dsEsiReport = new ReportDataSource("SalaryMonthlyStatementDataSet", dtEsiReport);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/ESIReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsEsiReport);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Overtime")
            {
                // The ESI, overtime, PF statement, monthly statement and pay slip branches all
                // call SelectTran_PaidSalaryDetailPrint with the same two integers; they differ
                // only in the dataset name and the layout file.
                DataTable dtOtReport = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource dsOtReport = new ReportDataSource("SalaryMonthlyStatementDataSet", dtOtReport);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/OtSalaryReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsOtReport);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "RdPfStatement")
            {
                // The PF statement layout reads the same paid-salary rows under
                // SalaryMonthlyStatementDataSet.
                DataTable dtPfStatement = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource dsPfStatement = new ReportDataSource("SalaryMonthlyStatementDataSet", dtPfStatement);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/PfStatementReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsPfStatement);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdMonthlyStatement")
            {
                // Salary statement layouts are read from the SalaryReports_vietnamese folder
                // rather than vietnameseReport.
                DataTable dtMonthly = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource dsMonthly = new ReportDataSource("MonthlySalaryStatementsDataSet", dtMonthly);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports_vietnamese/MonthlySalaryStatements.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthly);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdMonthlyStatement1")
            {
                // The same data as RdMonthlyStatement, rendered with the MonthlySalaryStatements1
                // layout.
                DataTable dtMonthly = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource dsMonthly = new ReportDataSource("MonthlySalaryStatementsDataSet", dtMonthly);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports_vietnamese/MonthlySalaryStatements1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthly);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "Rdpayslip")
            {
                // The pay slip binds the paid-salary rows under MonthlySalaryStatementsDataSet,
                // the same name as the monthly statements.
                DataTable dtslip = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource dsslip = new ReportDataSource("MonthlySalaryStatementsDataSet", dtslip);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports_vietnamese/Monthly_PaySlip.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsslip);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdpayslipV")
            {
                // The V pay slip variant differs from Rdpayslip only in its layout file.
                DataTable dtslipV = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource dsslipV = new ReportDataSource("MonthlySalaryStatementsDataSet", dtslipV);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports_vietnamese/Monthly_PaySlipV.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsslipV);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RDTdsDetailsReport")
            {
                // The TDS range uses separate FYear and TYear session keys, both parsed as
                // integers.
                DataTable dtTds = BusinessObject.Select_TDSReport_Print(Convert.ToInt32(Session["FYear"].ToString()), Convert.ToInt32(Session["TYear"].ToString()));
                // TDS rows bind under TdsDetailsReportDataSet from the salary report folder.
                ReportDataSource dsTds = new ReportDataSource("TdsDetailsReportDataSet", dtTds);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports_vietnamese/TdsDetailsReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsTds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "OptLeaveTran")
            {
                // The year filter is read from Session["year"], which is a different key from
                // Session["Year"] used by the yearly reports above if the session store is case
                // sensitive. The dates compare as dd/mm/yyyy dates.
                string qry = "Select Convert(char(10),T.dateOffice,103) as DateOffice, E.Empcode as DeptId,E.EmpName,D.Dept_Name,L.LTypeCode + ' / '+ CONVERT(varchar(10), t.LeaveValue) as LTypeCode ,l.LTypeName,    C.CompanyName,B.Branch_Name   from Tran_Attendance T,Mst_Employee E,Mst_LeaveType L,Mst_Department D,Mst_Company C,Mst_Branch B,Temp_EmpId T1    WHere T.EmpId=E.EmpId and T.LeaveCode=l.LTypeCode   ANd E.DeptId=D.DeptId and    C.companyId=E.CompanyId and b.BranchId=E.BranchId  and T.EmpId=T1.EmpId      and year(t.dateoffice) between " + SqlNumeric(Session["year"].ToString()) + " and " + SqlNumeric(Session["rpttodt"].ToString().Substring(6, 4)) + "   and convert(datetime,Convert(char(10),T.dateOffice,103),103)  Between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',103) and  convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',103)  ";
                // The upper year is characters 6 to 9 of rpttodt; for example, 31/12/2024 gives
                // 2024, so rpttodt must hold at least 10 characters. The leave code is shown with
                // its value, for example CL / 1.
                DataTable dtleave = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), qry);
                ReportDataSource dsLeavetran = new ReportDataSource("Monthly_Leave_TransactionDataSet", dtleave);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/Monthly_Leave_Transaction.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsLeavetran);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "YearlyLeaveBalance")
            {
                string qry11 = "";
                // The year is the first four characters of rptfrdt, reduced to digits. For
                // example, 2024-01-01 gives 2024. It is used unquoted in three places.
                qry11 = SqlNumeric(Session["rptfrdt"].ToString().Substring(0, 4));
                // Balance is opening minus the summed LeaveValue for that leave code and year.
                // isnull makes a year with no usage count as 0 consumed. For example, an opening
                // of 12 with 3 days used gives 9.
                string qry = "Select Distinct  Emp.EmpCode ,emp.CardNo,emp.EmpName  " +
                          " ,m.Opening,(select isnull(sum(LeaveValue),0) as TotalConsume from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=" + qry11 + ") as Consume,m.Opening-(select isnull(sum(LeaveValue),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode " +
                          " and Empid=Emp.empid and year(DateOffice)=" + qry11 + ") as Balance, m.LTypeCode as Leave ,b.Branch_Name,c.CompanyName,d.Dept_Name " +
                          " ,desig.Desig_Name, 'temp1' as temp1,'Temp2' as temp2 ,'Temp3' as temp3,'temp4' as temp4 from  Mst_LeaveOpening m  ,Mst_Employee Emp,Mst_Branch b,Mst_company c, Mst_Department d ,Mst_Designation desig, temp_empid tt " +
                          " where  YearNo=" + qry11 + "  ANd m.LTypeCode<>'' and  Emp.BranchId=b.BranchId and emp.companyid=c.companyid and emp.DeptId=d.DeptId  and emp.DesigId=desig.desigid  And m.empid=emp.EmpId   and m.empid=tt.empid ";
                // The year value is spliced unquoted into both subqueries and into YearNo; rows
                // with an empty LTypeCode are excluded.
                DataTable dtYearlyleavebalance = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), qry);
                ReportDataSource dsYearlyleavebalance = new ReportDataSource("YearlyLeaveBalanceReportDataSet", dtYearlyleavebalance);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/YearlyLeaveBalanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsYearlyleavebalance);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "DailyRdPerformancewithLeave")
            {
                // Daily performance with leave calls MonthlyPerformanceWithLeaveReport with the
                // two session dates as stored.
                DataTable dtMonthlyperformencewithLeave = BusinessObject.MonthlyPerformanceWithLeaveReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource dsMonthlyperformencewithLeave = new ReportDataSource("MonthlyPerformanceLeaveReportDataSet", dtMonthlyperformencewithLeave);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/DailyPerformanceLeaveReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthlyperformencewithLeave);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyBreakwisePerformance")
            {
                // Calls a stored procedure with the from and to dates as two quoted arguments. The
                // daily break report below passes rptfrdt twice.
                DataTable dtMonthlyperformenceBreakwise = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), " Select_BreakReport_Print   '" + SqlText(Session["rptfrdt"].ToString()) + "','" + SqlText(Session["rpttodt"].ToString()) + "'");
                // The procedure's result is wrapped in a DataSet and bound as BreaksReportDataSet
                // to the monthly breaks layout.
                DataSet dsMonthlyperformenceBreakwise = new DataSet();
                dsMonthlyperformenceBreakwise.Tables.Add(dtMonthlyperformenceBreakwise);
                ReportDataSource dsMonthlyperformenceBreakwisee = new ReportDataSource("BreaksReportDataSet", dsMonthlyperformenceBreakwise.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/BreaksReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthlyperformenceBreakwisee);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "BreakwisePerformance")
            {
                // Passing rptfrdt as both arguments makes the procedure return one day, which
                // renders with the daily breaks layout.
                DataTable dtMonthlyperformenceBreakwise = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), " Select_BreakReport_Print   '" + SqlText(Session["rptfrdt"].ToString()) + "','" + SqlText(Session["rptfrdt"].ToString()) + "'");
                DataSet dsMonthlyperformenceBreakwise = new DataSet();
                dsMonthlyperformenceBreakwise.Tables.Add(dtMonthlyperformenceBreakwise);
                ReportDataSource dsMonthlyperformenceBreakwisee = new ReportDataSource("BreaksReportDataSet", dsMonthlyperformenceBreakwise.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "vietnameseReport/DailyBreaksReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(dsMonthlyperformenceBreakwisee);
                ReportViewer1.LocalReport.Refresh();
            }

            //////////////////GPS Report////////////////////
            if (Session["ReportName"] == "rdDistance")
            {
                // GPS rows join on card number, and the day is matched as yyyymmdd text against
                // Punchdatetime1.
                DataTable dtGps = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName " + " ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d" + ",Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where " +
                                                                  " E.empid=t1.empid and  e.cardno=G.cardno " +
                                                                  " And e.deptid=d.deptid And e.DesigID=Dis.DesigID " +
                                                                  " And e.branchId=b.branchID And e.companyId=c.companyID " +
                                                                  " And Convert(char(10),Punchdatetime1,112)='" + SqlText(Session["rptfrdt"].ToString()) + "'  " +
                                                                  " order by G.cardno");
                // Convert to char(10) with style 112 gives yyyymmdd padded with two spaces, and
                // SQL Server ignores trailing spaces when comparing with =, so rptfrdt 20240325
                // matches that day. G.* returns every GprReportRowData column, and rows are
                // ordered by card number.
                DataSet dsGps = new DataSet();
                dsGps.Tables.Add(dtGps);
                #region for distance report
                ReportDataSource datasource = new ReportDataSource("GpsDataSet", dsGps.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport_vietnamese/GPSRouting.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                // The GPS branches set Visible explicitly before refreshing, as the Department
                // branch does.
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
                #endregion
            }
            if (Session["ReportName"] == "RdWorkinghrs")
            {
                // t1 is the hh:mi of Punchdatetime1 and t2 the hh:mi:ss of Punchdatetime2, for
                // example 09:15 and 18:40:00; the day filter is the same yyyymmdd match as the
                // distance report.
                DataTable dtWorkinghrs = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName " + " ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d" + ",Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where " +
                                                                  " E.empid=t1.empid and  e.cardno=G.cardno " +
                                                                  " And e.deptid=d.deptid And e.DesigID=Dis.DesigID " +
                                                                  " And e.branchId=b.branchID And e.companyId=c.companyID " +
                                                                  " And Convert(char(10),Punchdatetime1,112)='" + SqlText(Session["rptfrdt"].ToString()) + "'  " +
                                                                  " order by G.cardno");
                DataSet dsWorkinghrs = new DataSet();
                dsWorkinghrs.Tables.Add(dtWorkinghrs);
                #region for distance report
                ReportDataSource datasource = new ReportDataSource("GpsDataSet", dsWorkinghrs.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport_vietnamese/GPSDurationReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
                #endregion
            }
            if (Session["ReportName"] == "RdOtherReport")
            {
                // Only manual punches that have ImageData are listed, so punches without a photo
                // never appear in the photo report.
                DataTable dtOtherGpsReport = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName " + " , convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2,'t3' as t3" + ",convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d" + ",Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where " +
                                                                          " E.empid=t1.empid and  e.cardno=G.cardno " +
                                                                          " And e.deptid=d.deptid And e.DesigID=Dis.DesigID " +
                                                                          " And e.branchId=b.branchID And e.companyId=c.companyID " +
                                                                          " And ImageData is not null " +
                                                                          " And Convert(char(10),Punchdatetime,112)='" + SqlText(Session["rptfrdt"].ToString()) + "'  " +
                                                                          " order by G.cardno");
                // Location punches are wrapped and bound under GpsPhotoReportDataSet; t1 combines
                // the date and hh:mi, and t5 carries the punch location.
                DataSet dsOtherGpsReport = new DataSet();
                dsOtherGpsReport.Tables.Add(dtOtherGpsReport);
                #region for distance report
                ReportDataSource datasource = new ReportDataSource("GpsPhotoReportDataSet", dsOtherGpsReport.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport_vietnamese/GpsPhotoReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
                #endregion
            }

            if (Session["ReportName"] == "rdmonthlyDistance")
            {
                // Unlike the daily GPS reports, the monthly ones do not join Temp_EmpId. They
                // cover every employee with a matching card in the date range.
                DataTable dtMonthlyGps = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName " +
                                                                  " ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5" +
                                                                  " from GprReportRowData  G, mst_employee E, Mst_department  d" +
                                                                  ",Mst_designation Dis,Mst_Branch B,Mst_company c Where" +
                                                                  " e.cardno=G.cardno " +
                                                                  " And e.deptid=d.deptid And e.DesigID=Dis.DesigID " +
                                                                  " And e.branchId=b.branchID And e.companyId=c.companyID " +
                                                                  " And Convert(char(10),Punchdatetime1,112) between  '" + SqlText(Session["rptfrdt"].ToString()) + "'  and '" + SqlText(Session["rpttodt"].ToString()) + "'  " +
                                                                  " order by Punchdatetime1,G.cardno");
                // The bounds compare as yyyymmdd text, which orders like dates, so 20240301 to
                // 20240331 covers March. Rows are ordered by punch time and then card.
                DataSet dsMonthlyGps = new DataSet();
                dsMonthlyGps.Tables.Add(dtMonthlyGps);
                #region for distance report
                ReportDataSource datasource = new ReportDataSource("GpsDataSet", dsMonthlyGps.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport_vietnamese/GPSRoutingmonthly.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
                #endregion
            }
            if (Session["ReportName"] == "RdmonthlyWorkinghrs")
            {
                // The monthly hours report converts dates with style 101 and expects mm/dd/yyyy
                // bounds, while the monthly distance report above expects yyyymmdd, so the two
                // monthly GPS reports need their dates in different forms.
                DataTable dtMonthlyworkinghrs = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName " +
                                                                  " ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3" +
                                                                  ",'t4' as t4,'t5' as t5" +
                                                                  " from GprReportRowData  G, mst_employee E, Mst_department  d" +
                                                                  ",Mst_designation Dis,Mst_Branch B,Mst_company c Where" +
                                                                  " e.cardno=G.cardno " +
                                                                  " And e.deptid=d.deptid And e.DesigID=Dis.DesigID " +
                                                                  " And e.branchId=b.branchID And e.companyId=c.companyID " +
                                                                  " And convert(datetime,Convert(char(10),Punchdatetime1,101),101) between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101) and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)  " +
                                                                  " order by Punchdatetime1,G.cardno");
                DataSet dsMonthlyworkinghrs = new DataSet();
                dsMonthlyworkinghrs.Tables.Add(dtMonthlyworkinghrs);
                #region for distance report
                ReportDataSource datasource = new ReportDataSource("GpsDataSet", dsMonthlyworkinghrs.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport_vietnamese/GPSDurationMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
                #endregion
            }
            if (Session["ReportName"] == "RdmonthlyOtherReport")
            {
                // Like the daily photo report, only location punches with ImageData are included,
                // and the range uses style 101 dates with mm/dd/yyyy bounds.
                DataTable dtMonthlyOtherGpsReport = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName " +
                                                                  " ,convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2" +
                                                                  ",'t3' as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5" +
                                                                  " from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d" +
                                                                  ",Mst_designation Dis,Mst_Branch B,Mst_company c Where" +
                                                                  " e.cardno=G.cardno " +
                                                                  " And e.deptid=d.deptid And e.DesigID=Dis.DesigID " +
                                                                  " And e.branchId=b.branchID And e.companyId=c.companyID " +
                                                                  " And ImageData is not null " +
                                                                  " And convert(datetime,Convert(char(10),Punchdatetime,101),101) between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101) and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)  " +
                                                                  " order by Punchdatetime,G.cardno");
                // The monthly photo rows are ordered by punch time and then card, and bind under
                // the same dataset name as the daily photo report.
                DataSet dsMonthlyOtherGpsReport = new DataSet();
                dsMonthlyOtherGpsReport.Tables.Add(dtMonthlyOtherGpsReport);
                #region for distance report
                ReportDataSource datasource = new ReportDataSource("GpsPhotoReportDataSet", dsMonthlyOtherGpsReport.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport_vietnamese/GpsPhotoMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
                #endregion
            }

            ///////////GPS Report///////////////////

        }
    }
    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        // The redirect ends the response with ThreadAbortException, so nothing after it in the
        // request runs.
        Response.Redirect("welcome.aspx");
    }
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        // Returns to the page stored in Session["pagename"]. This throws if that key was never
        // set.
        Response.Redirect(Session["pagename"].ToString());
    }

    protected void Button1_Click(object sender, EventArgs e)
    {

    }
}
