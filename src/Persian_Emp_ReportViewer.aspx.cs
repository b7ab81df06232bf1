using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Microsoft.Reporting.WebForms;

public partial class Persian_Emp_ReportViewer : System.Web.UI.Page
{
    
    private string  comp_name;
    private string  comp_address;
    private string  comp_phone;

    /// <summary>
    /// Prepares a session value for use inside a single-quoted T-SQL string literal. Every caller
    /// in this page wraps the result in quotes itself.
    /// </summary>
    private static string SqlText(string value)
    {
        // Doubling each apostrophe makes SQL Server read it as one literal quote instead of the
        // end of the string. For example, the four-character value a'bc becomes the five-character
        // text a''bc. A null value throws a NullReferenceException here.
        return value.Replace("'", "''");
    }

    /// <summary>
    /// Guards values that are pasted unquoted into SQL, such as the id lists inside IN(...) and
    /// year numbers. The value passes through untouched only if every character is a digit, a comma
    /// or a space. Otherwise the whole value is replaced by the single id 0.
    /// </summary>
    private static string SqlNumberList(string value)
    {
        // Each character is checked on its own. "3, 17" passes as is, while "3;17" or "-3"
        // contains a rejected character and turns the whole list into "0". A null string throws
        // when the loop starts.
        foreach (char ch in value)
        {
            if (!char.IsDigit(ch) && ch != ',' && ch != ' ')
            {
                // This returns on the first bad character, so the rest of the string is never
                // examined.
                return "0";
            }
        }
        // An empty string has no characters to reject, so it comes back empty. The Branch, Company
        // and Employee callers first turn an empty permission list into "0" for that reason.
        return value;
    }

    /// <summary>
    /// Runs the whole report selection. The work is split into if blocks keyed on
    /// Session["ReportName"], and each block fills ReportViewer1 from its own query. The Excel
    /// blocks instead replace the response and end it.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Tells browsers and proxies not to keep a copy of this response. A revisit therefore asks
        // the server again and rebuilds the report from the current session values.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // Everything below runs only on the first GET. Postbacks raised by the viewer or by the
        // buttons skip the queries entirely.
        if (IsPostBack == false)
        {
            // A missing uid means no login is recorded in this session, so no report query is
            // attempted.
            if (Session["uid"] == null)
            {
                // The return below keeps execution from falling into the report blocks if the
                // redirect call comes back.
                Response.Redirect("Default.aspx");
                return;
            }
            // The report blocks are separate ifs rather than an else-if chain. The session name is
            // compared against every label in turn, and any block whose label matches runs its
            // query.
            if (Session["ReportName"] == "Department")
            {
                // The business layer builds this table without any session parameter, so the
                // department list does not depend on the date fields.
                DataTable dt = TelreVo.BusinessObject.SelectMst_DepartmentPrint();
                // The DataSet only holds the table so it can be passed on as ds.Tables[0]. That is
                // the same DataTable object that was added to it.
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                // The first argument must equal the dataset name declared inside the .rdlc file.
                // LocalReport binds data by that name, so a mismatch leaves the report's data
                // region without rows.
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DepartmentReport", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/DepartmentReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                // Only this block and the GPS blocks set Visible explicitly. The other blocks
                // leave the control's visibility as the page markup declares it.
                ReportViewer1.Visible = true;
                // Refresh makes the local report re-read its data sources before the viewer
                // renders.
                this.ReportViewer1.LocalReport.Refresh();
            }
            // This label is matched exactly as written, so the page that sets ReportName must use
            // this same spelling.
            if (Session["ReportName"] == "Desgnation")
            {
                DataTable dt = TelreVo.BusinessObject.SelectMst_DesignationPrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DesigReport", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/DesigReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Branch")
            {
                // This block calls ToString on Branch_per directly, so Branch_per must already be
                // in session. Only the Employee block below handles a missing value.
                string branchpre = Session["Branch_per"].ToString();
                // An empty permission list is turned into 0 so the IN clause below always has at
                // least one value.
                if (branchpre.Length <= 0)
                {
                    branchpre = "0";
                }

                // The list is inserted unquoted. For example, Branch_per "2,5" produces "BranchId
                // in(2,5)". Any other character makes SqlNumberList return "0", which limits the
                // query to BranchId 0. Results are sorted by branch name.
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString()," SELECT [Branch_Name],[Address],[PhoneNo],[EmailId]  FROM dbo.Mst_Branch where BranchId in(" + SqlNumberList(branchpre) + ") Order by [Branch_Name]  ");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                // DataSetBranch is the dataset name ReportBranch.rdlc binds to.
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetBranch", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/ReportBranch.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Grade")
            {
                // Grade rows come from the business layer with no filter taken from session.
                DataTable dt = TelreVo.BusinessObject.SelectMst_GradePrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetGrade", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/ReportGrade.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "EmploymentType")
            {
                // Employment types are fetched the same parameterless way as the other master
                // lists.
                DataTable dt = TelreVo.BusinessObject.SelectMst_EmploymentTypePrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetEmploymentType", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/ReportEmploymentType.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "ShiftDetail")
            {
                // Shift master rows feed the shift details layout. This call reads no session
                // value.
                DataTable dt = TelreVo.BusinessObject.SelectMst_ShiftPrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetShiftDetails", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/ReportShiftDetails.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Company")
            {
              // comppre ends up holding either the permitted company ids or "0".
              string comppre = "";

              // As with Branch, Company_per must exist in session, because ToString is called on
              // it without a null check.
              if (Session["Company_per"].ToString().Length > 0)
                {
                    comppre = Session["Company_per"].ToString();
                }
              else
                {
                    comppre = "0";
                }
              // Companies are limited to the ids in Company_per. The list passes through
              // SqlNumberList first, so "1,4" gives "Companyid in(1,4)". Rows are ordered by
              // company name.
              DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString()," SELECT [CompanyName],[Description],[Address],[PhoneNo] ,[Vat_No],[Pf_No],[Tan_No],[Reg_No],[Esi_No],[Pan_No]  FROM dbo.Mst_Company  Where Companyid in(" + SqlNumberList(comppre) + ")  Order by [CompanyName] ");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                // CompanyReportDataset must match the dataset name in CompanyReport.rdlc.
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("CompanyReportDataset", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/CompanyReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Holiday")
            {
                // Holiday rows come from the business layer with no session filter.
                DataTable dt = TelreVo.BusinessObject.SelectMst_HolidayPrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetHoliDays", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/ReportHoliDays.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "LeaveType")
            {
                // Leave types are fetched without any session input.
                DataTable dt = TelreVo.BusinessObject.SelectMst_LeaveTypePrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetLeaveType", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/ReportLeaveType.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Employee")
            {
                // Unlike the Branch block, this block tolerates a missing Branch_per.
                string branchpre = "";
                if (Session["Branch_per"] != null)
                {
                    // A present but empty value is replaced by "0", as in the Branch block.
                    branchpre = Session["Branch_per"].ToString();
                    if (branchpre.Length == 0)
                    {
                        branchpre = "0";
                    }
                }
                else
                {
                    // When the key is absent, "0" is also written back into session. Later
                    // requests in the same session that read Branch_per then find it set.
                    Session["Branch_per"] = "0";
                    branchpre = "0";
                }
                // The comma joins act as inner joins. An employee without a matching company,
                // department, designation, branch, office-time policy or shift row is left out of
                // the list. Style 103 prints the joining and shift start dates as dd/mm/yyyy in
                // char(10). Rows are ordered by employee code.
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),
   "   select empname,FatherName,EmpCode,CardNo,convert(char(10),DateofJoin,103) as DateofJoin,   convert(char(10),ShiftStartDate,103) as ShiftStartDate,  b.CompanyName,c.Dept_Name,d.Desig_Name,e.Branch_Name,f.OfficeTimePolicyName,  g.ShiftName,ShiftType,g.FirstOffDay,g.SecondOffDayType,g.SecondOffDay,g.SecondWeekOffDays  From dbo.mst_employee a,dbo.Mst_Company b,dbo.Mst_Department C,dbo.Mst_Designation d,dbo.Mst_Branch e,   dbo.Mst_EmpOfficeTime f,dbo.Mst_Shift g  where a.CompanyId=b.CompanyId and a.DeptId =c.DeptId and a.DesigId=d.DesigId  and a.branchid=e.BranchId and a.OTimePoliceId =f.OTimePoliceId and a.shiftid=g.ShiftId and a.branchid in(" + SqlNumberList(branchpre) + ") order by EmpCode   ");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                // DataSetEmployeeReport is the dataset name ReportEmployee.rdlc expects.
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetEmployeeReport", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/ReportEmployee.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Emptimepolicy")
            {
                // The office-time policy list needs no session parameter.
                DataTable dt = TelreVo.BusinessObject.Selectmst_employeeTimePolicyPrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetOfficeTomePolicy", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/ReporOfficeTimePolicy.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Dailyperfomence")
            {
                // rptfrdt is passed as text. Its expected format is whatever the business-layer
                // method parses, and this block does no conversion. A missing rptfrdt throws on
                // ToString.
                DataTable dt = TelreVo.BusinessObject.Select_DailyPerformanceReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("ReportDailyperfomenceDs1", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/ReportDailyperfomence.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyAttendence")
            {
                // The same single date drives the daily attendance report.
                DataTable dt = TelreVo.BusinessObject.Select_DailyAttendenceReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetDailyAttendence", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/ReportDailyAttendence.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "NytShiftReportWithDate")
            {
                // The office date is turned into dd/mm/yyyy text (style 103) and compared for
                // equality with rptfrdt, so rptfrdt must be in that exact form, zero-padded. Times
                // are cut to hh:mm with char(5) and style 108, so an IN1 of 09:05:33 shows as
                // 09:05. The constant temp columns only fill fields the report layout declares.
                // Distinct drops repeated joined rows.
                string nytshift = "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,convert(char(10),IN1,103)as Datein,convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,103)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(varchar(10),t.dateoffice,103)='" + SqlText(Session["rptfrdt"].ToString()) + "' order by e.empcode,e.cardno   ";
                // The SQL text runs on the session's connection string.
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), nytshift);
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                // This daily report and the range version below register the same dataset name,
                // each with its own .rdlc.
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DailyNytReportDataSet", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/DailyNytReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "MNytShiftReportWithDate")
            {
                // Same query as the daily night-shift report, but over a range. Dates are shown in
                // style 120 (yyyy-mm-dd), and the office date is compared as a style 101 date
                // (mm/dd/yyyy) with BETWEEN. So rptfrdt and rpttodt must be written in mm/dd/yyyy
                // form.
                string nytshift =
                 "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,"
                 + "  convert(char(10),IN1,120)as Datein,convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,120)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 "
                 + "Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId "
                     + "And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)"
                     + "  And  convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101) order by e.empcode,e.cardno   ";

                // The range query runs on the same session connection.
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), nytshift);
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DailyNytReportDataSet", ds.Tables[0]);
                // The range uses MonthlyNytReport.rdlc, while the single-date version uses
                // DailyNytReport.rdlc.
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/MonthlyNytReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "MNytShiftReportWithDate1")
            {
                // Returns one row per employee and attendance day in the mm/dd/yyyy range from
                // rptfrdt to rpttodt. ROW_NUMBER over empcode gives the serial column. Middle and
                // last names are empty literals. The quoted aliases become the spreadsheet's
                // column headers.
                string nytshift =
                  "select  Distinct ROW_NUMBER() Over (Order by empcode) As [S.N.],e.empcode  'Emp ID',e.Empname as ' First Name' ,'' as 'Middle Name' ,'' as 'Last Name', convert(char(10),IN1,120) as 'Date Of Month',convert(char(5),IN1,108)as 'Arrival Time',convert(char(5),OUT2,108) as 'Departure Time',  dbo.convertTime(t.HOURSWORKED) AS 'Total working Hrs in a day' from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 "
                  + "Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId "

                        + "And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)"
                        + "  And  convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101) order by e.empcode   ";

                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), nytshift);
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                // A DataGrid is bound to the table here only to turn it into an HTML table. It is
                // never added to the page.
                DataGrid GridView1 = new DataGrid();
                GridView1.DataSource = dt;
                GridView1.DataBind();
                // DateTime.Now.Date is formatted with the current culture, which can contain
                // slashes. The next line strips those slashes so they do not end up in the file
                // name.
                string attachment = "attachment; filename=BooksList-" + DateTime.Now.Date + ".xls";
                attachment = attachment.Replace("/", "");
                // Anything already buffered for the page is discarded, so the download contains
                // only the style block and the table.
                Response.ClearContent();
                Response.Buffer = true;
                // The attachment disposition together with the Excel content type makes the
                // browser save or open the HTML as a spreadsheet.
                Response.AddHeader("content-disposition", attachment);
                Response.ContentType = "application/vnd.ms-excel";
                this.EnableViewState = false;
                System.IO.StringWriter stringWrite = new System.IO.StringWriter();
                System.Web.UI.HtmlTextWriter htmlWrite =
                  new HtmlTextWriter(stringWrite);
                // Bold headers are set before rendering, because RenderControl writes the current
                // style straight into the HTML.
                GridView1.HeaderStyle.Font.Bold = true;
                GridView1.RenderControl(htmlWrite);
                // The style block draws dotted borders and centers the cell text. It is written
                // before the table markup.
                Response.Write("<style> TABLE { border:dotted 1px #999; } TD { border:dotted 1px #D5D5D5; text-align:center } </style>");
                Response.Write(stringWrite.ToString());
                // Response.End stops the page here, so no later report block and no ReportViewer
                // output is sent after the spreadsheet.
                Response.End();
                GridView1 = null;
            }
            if (Session["ReportName"] == "DailyPresent")
            {
                // The present report calls the variant of the absenteeism query whose name ends in
                // 1. Both calls take only rptfrdt.
                DataTable dt = TelreVo.BusinessObject.Select_DailyAbsetismReportPrint1(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetDailyPresent", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/ReportDailyPresent.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "dailyAbsent")
            {
                // The absent report uses the same date with the method that has no suffix.
                DataTable dt = TelreVo.BusinessObject.Select_DailyAbsetismReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DailyAbsentReportDataSet", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/DailyAbsentReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyPunhingreport")
            {
               // The batch runs the stored procedure with one quoted date argument. Both the
               // connection string and the date are trimmed of surrounding spaces first, so
               // padding in session values does not change the result.
               DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim()," Exec dbo.Select_DailyPunchingReport '" + SqlText(Session["rptfrdt"].ToString().Trim()) + "'");
               DataSet ds = new DataSet();
               ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DailypunchingDataSet", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/DailyPunchingReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
             if (Session["ReportName"] == "MonthlyPunhingreport")
             {
                  // The connection string is trimmed, as in the daily punching block.
                  string conn= HttpContext.Current.Session["con"].ToString().Trim();
                   // Gives one row per employee per office day between rptfrdt and rpttodt, read
                   // as mm/dd/yyyy. Right(...,7) on a five-character hh:mm string returns it
                   // unchanged. Manual joins four flags with +, so under SQL Server's default null
                   // handling a single NULL flag makes the whole value NULL. timeloss is lunch
                   // taken minus scheduled lunch: out1 13:00 and in2 13:50 give 50 minutes, and a
                   // 13:00–13:30 schedule gives 30, so dbo.convertTime receives 20.
                   string str = "SELECT      me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime], Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks], Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture],  dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay], Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate,Ta.LEAVECODE as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as CompanyName,dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as Branch_Name, Ta.LUNCHLATEARRIVAL,ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED, des.Desig_name,Right(CONVERT(VARCHAR(5),Ta.punch1,108),7)    as temp1,Right(CONVERT(VARCHAR(5),Ta.punch2,108),7)    as temp2, Right(CONVERT(VARCHAR(5),Ta.punch3,108),7)    as temp3,Right(CONVERT(VARCHAR(5),Ta.punch4,108),7)    as temp4,'temp1' as temp5 FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,dbo.Mst_Designation des,dbo.Temp_EmpId e "
+ "where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId and des.desigid=me.desigid and convert(datetime,convert(varchar(10),ta.dateoffice,101),101)  Between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101) And   convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101) order BY Paycode,DateOffice";
                  // Only employees listed in Temp_EmpId appear, because of the join on e.EmpId.
                  DataTable dt = Database.ExecuteTextDataTable(conn, str);
                  DataSet ds = new DataSet();
                  ds.Tables.Add(dt);
                  // This block reuses the dataset name of the daily punching report, so
                  // MOnthlyPunchingReport.rdlc must declare DailypunchingDataSet.
                  Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DailypunchingDataSet", ds.Tables[0]);
                  this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/MOnthlyPunchingReport.rdlc";
                  this.ReportViewer1.LocalReport.DataSources.Add(rds);
                  this.ReportViewer1.LocalReport.Refresh();
             }

            if (Session["ReportName"] == "DailyOverTime")
            {
                // Both overtime blocks fetch the same table. Only the dataset name and the layout
                // differ.
                DataTable dt = TelreVo.BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetDaily_ot_Time", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/ReportDaily_ot_Time.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Dailyovertimesummay")
            {
                // The summary layout binds this table as DataSetDailyOT.
                DataTable dt = TelreVo.BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetDailyOT", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/ReportDailyOTSummary.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyDepartmentwisesummary")
            {
                // The department-wise summary for the single date in rptfrdt.
                DataTable dt = TelreVo.BusinessObject.Select_DailyDeptwiseReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetDailyDepartmentwisesummary", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/ReportDailyDepartmentwisesummary.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyLateArrival")
            {
                // Late arrivals for the date in rptfrdt, passed through as text.
                DataTable dt = TelreVo.BusinessObject.Select_DailyLateArrival(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetDailyLateArrival", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/ReportDailyLateArrival.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyEarlyDeparture")
            {
                // Early departures for the single date in rptfrdt.
                DataTable dt = TelreVo.BusinessObject.Select_DailyEarlyDeparture(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetDailyEarlyDeparture", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/ReportDailyEarlyDeparture.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyEarlyDeparture")
            {
                DataTable dt = TelreVo.BusinessObject.Select_DailyEarlyDeparture(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetDailyEarlyDeparture", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/ReportDailyEarlyDeparture.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "AllIn_OutReport")
            {
                // A batch may start with a bare procedure name, so this runs the procedure with
                // rptfrdt as its one quoted argument, just as EXEC would.
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),"Seelct_In_Out_Table_Print  '" + SqlText(Session["rptfrdt"].ToString()) + "'");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DailyAll_InOutReportDataSet", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/DailyAll_InOutReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "OutDutyReport")
            {
                // Daily break reports pass rptfrdt as both the start and the end, which makes a
                // one-day range. The third argument selects which break type the business layer
                // returns.
                DataTable dt = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 3); ;
                // The table goes to the ReportDataSource directly, with no DataSet wrapper. Every
                // break layout binds the name TeaDailyReportDataSet.
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("TeaDailyReportDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/OutDutyDailyReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "LunchReport")
            {
                // Same one-day range as above, with third argument 2.
                DataTable dt = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 2); ;
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("TeaDailyReportDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/LunchDailyReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "TearReport")
            {
                // Same one-day range, with third argument 1.
                DataTable dt = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 1); ;
                Microsoft.Reporting.WebForms.ReportDataSource rds = new ReportDataSource("TeaDailyReportDataSet", dt);
                // This layout path starts with Report/ rather than Persian_Report/, so the file is
                // loaded from that folder.
                this.ReportViewer1.LocalReport.ReportPath = "Report/TeaDailyReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyTeaReport")
            {
                // The monthly version of the third-argument-1 report spans rptfrdt to rpttodt.
                DataTable dt = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 1); ;
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("TeaDailyReportDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/TeaMonthlyReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyOutDutyReport")
            {
                // Monthly range with third argument 3, matching the daily OutDutyReport call.
                DataTable dt = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 3); ;
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("TeaDailyReportDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/OutDutyMonthlyReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyLunchReport")
            {
                // Monthly range with third argument 2, matching the daily LunchReport call.
                DataTable dt = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 2); ;
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("TeaDailyReportDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/LunchMonthlyReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Dailymanualpunch")
            {
                // The monthly manual punch query is reused for a single day by passing rptfrdt as
                // both bounds. Its output goes to the monthly layout.
                DataTable dt = TelreVo.BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlyManualPunchDs", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/MonthlyManualPunchReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyManualrawData")
            {
                // rptfrdt is likewise passed as both range bounds for the daily machine punch
                // list.
                DataTable dt = TelreVo.BusinessObject.Select_DailyMachinePunch(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DailyMachinePunchDs", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/ReportDailyMachinePunch.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyMissPunch")
            {
                // Missing punches for the one date in rptfrdt.
                DataTable dt = TelreVo.BusinessObject.Select_DailyMissPunch(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DailyMissingPunchDs", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/DailyMissingPunchReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlymainattendence")
            {
                // Rebuilds rptfrdt from yyyy-MM-dd layout into MM/dd/yyyy by taking characters
                // 5–6, 8–9 and 0–3. A value shorter than ten characters throws
                // ArgumentOutOfRangeException. A value in any other layout is silently rearranged
                // into the wrong order.
                string from1 = Session["rptfrdt"].ToString().Substring(5, 2) + "/" + Session["rptfrdt"].ToString().Substring(8, 2) + "/" + Session["rptfrdt"].ToString().Substring(0, 4);
                string from = from1;
                // rpttodt gets the same rearrangement into month/day/year order.
                string to1 = Session["rpttodt"].ToString().Substring(5, 2) + "/" + Session["rpttodt"].ToString().Substring(8, 2) + "/" + Session["rpttodt"].ToString().Substring(0, 4);
                // The session connection string is read once and used for the single query below.
                string connn = HttpContext.Current.Session["con"].ToString();
                // The rearranged dates are compared as style 101 dates with BETWEEN. The year
                // filter spans the first four characters of rptfrdt and of rpttodt; SqlNumberList
                // turns anything non-numeric there into 0. TotalEmp counts the rows of Temp_EmpId,
                // so each row carries the size of the selected employee set. temp1 and temp2 carry the period
                // bounds into the report, and temp3 is the three-letter weekday name.
                string Str = "SELECT     me.EmpCode AS PayCode,me.Empname, dept.Dept_name, ta.presentvalue,Ta.OTDuration as OverTime, ta.absentvalue,ta.leaveValue as Leave,Ta.SHIFTATTENDED AS Shift,ta.HoursWorked as Hours_Worked,Holiday_Value as Holiday, Wo_Value as WO,Right(CONVERT(VARCHAR(20),Ta.SHIFTSTARTTIME,100),7) AS [ShiftStartTime],  Ta.IN1 AS [InTime], Ta.OUT2 AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],BSalary,Ta.STATUS AS Status,  dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival],Ta.LATEARRIVAL as [Clatearrival], dbo.convertTime(Ta.OTDURATION) AS [OTDuration1],ta.otduration as [cotduration],Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival],Ta.EARLYARRIVAL  as [earlyarrival1],dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], ta.earlydeparture as [cearlydeparture],dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLunchHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],  ta.dateoffice  as PerformanceDate, Ta.LEAVECODE as Leave1 , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,dbo.convertTime(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME)) as BreakTime,dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, Ta.LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL ,ta.LEAVEVALUE as Cleave,ta.ABSENTVALUE as CAbsent,ta.presentvalue as Cpresent,(select count(*) from  Temp_EmpId) as TotalEmp , Day(dateoffice) as Days,isnull(Right(CONVERT(VARCHAR(5),Ta.IN1,108),7),'') AS [InTime1] , Ta.OUT2 AS OutTime1,Branch_Name ,c.CompanyNAme,c.address as CompanyAddress,convert(char(10),'" + SqlText(from) + "',103) as temp1,convert(char(10),'" + SqlText(to1) + "',103) as temp2,left(DATENAME(dw,dateoffice),3)  as temp3,'t1' as temp4,'t1' as temp5,'t1' as temp6 FROM dbo.Tran_Attendance AS Ta , dbo.Mst_Employee AS me, dbo.Mst_Department DEPT,Temp_EmpId as e, Mst_Branch as  b,Mst_Company as c"
                    + " WHERE me.empid =ta.empid and  me.empid =e.empid and me.deptid =dept.deptid and  convert(datetime,convert(varchar,ta.dateoffice,101),101) between convert(datetime,'" + SqlText(from) + "',101) and  convert(datetime,'" + SqlText(to1) + "',101)"
                    + "  And  me.Branchid=b.branchID And me.CompanyId=c.CompanyID  and  year(dateoffice) between " + SqlNumberList(Session["rptfrdt"].ToString().Substring(0, 4)) + " and " + SqlNumberList(Session["rpttodt"].ToString().Substring(0, 4)) + " order By me.empid,ta.dateoffice  ";
                // The query result is bound directly. Only employees in Temp_EmpId, with matching
                // branch and company rows, appear.
                DataTable dt = Database.ExecuteTextDataTable(connn, Str);
                // The attendance layout shares the dataset name MonthlyPerformanceReportDataSet
                // with several monthly layouts below.
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlyPerformanceReportDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/MonthlyAttendanceReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
            }
            if (Session["ReportName"] == "Monthlymainperformence")
            {
                // The monthly performance layout takes the table from the business layer for the
                // rptfrdt–rpttodt range.
                DataTable dt = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlyPerformanceReportDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/MonthlyPerformanceReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlymainovertimesummary")
            {
                // The overtime summary reuses the same monthly query and dataset name, with a
                // different layout.
                DataTable dt = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlyPerformanceReportDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/MonthlyPerformanceotReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "E-StatffWorkingDurationreport")
            {
                // Both staff working-duration blocks share one method and one layout. They differ
                // only in the third string argument, "2" here and "1" below.
                DataTable dt = TelreVo.BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), "2");
                Microsoft.Reporting.WebForms.ReportDataSource dss = new Microsoft.Reporting.WebForms.ReportDataSource("ReportSubMonthlyperformenceDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/Report_exe_Staff_monthlyperformence.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(dss);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "W-StatffWorkingDurationreport")
            {
                // Same range and layout as the block above, with argument "1".
                DataTable dt = TelreVo.BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), "1");
                Microsoft.Reporting.WebForms.ReportDataSource dss = new Microsoft.Reporting.WebForms.ReportDataSource("ReportSubMonthlyperformenceDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/Report_exe_Staff_monthlyperformence.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(dss);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "monthlymainpresentreport")
            {
                // The monthly present list for the range. Its table is renamed before binding.
                DataTable dt = TelreVo.BusinessObject.Select_MonthlyPersentReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                // The report binds by the ReportDataSource name given next, so this table name is
                // not used to find the data.
                dt.TableName = "ss";
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlyPerformanceReportDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/ReportMonthlyPresent.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "monthlymainabsentreport")
            {
                // The monthly absent list follows the same pattern as the present list, including
                // the rename.
                DataTable dt = TelreVo.BusinessObject.Select_MonthlyAbsentReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                dt.TableName = "ss";
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlyPerformanceReportDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/ReportMonthlyAbsent.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlymainearlydeparture")
            {
                // Early departures over the rptfrdt–rpttodt range.
                DataTable dt = TelreVo.BusinessObject.Select_MonthlyEarlydeparture(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("ReportsubmonthlyearlydepartureDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/Reportsubmonthlyearlydeparture.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "monthlymainlatearrival")
            {
                // Late arrivals over the same range, bound under their own dataset name.
                DataTable dt = TelreVo.BusinessObject.Select_latearrival(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("ReportsubmonthlylatearrivalDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/Reportsubmonthlylatearrival.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "OptEmpwiseinExcel")
            {
                // Slashes are removed so the value can be compared with the yyyymmdd text that
                // style 112 produces. This works only when rptfrdt is written year first, as
                // yyyy/mm/dd becomes yyyymmdd.
                string from = Session["rptfrdt"].ToString();
                from = from.Replace("/", "");
                // Both bounds are taken from rptfrdt, so the range covers only that one date.
                string to = Session["rptfrdt"].ToString();
                to = to.Replace("/", "");
                // The comparison is between strings. That orders correctly only because yyyymmdd
                // text sorts in date order. Status is reduced to Present for 'P' and Absent for
                // any other value, including NULL.
                string strQuery = "SELECT   convert(varchar,ta.dateoffice,103) as Date, me.EmpCode AS 'Employee Code',  me.EmpName AS 'Employee Name', me.companyId as 'Company Code',convert(char(3),Ta.SHIFTATTENDED) AS Shift,  Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime],dbo.convertTime(Ta.HOURSWORKED) AS Duration,dbo.convertTime(Ta.LATEARRIVAL) AS 'Late By', dbo.convertTime(Ta.EARLYDEPARTURE) as 'Early By',CASE WHEN ta.Status='P' THEN 'Present' ELSE 'Absent' END  as Status ,dbo.convertTime(Ta.OTDURATION) AS Overtime FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e  where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between '" + SqlText(from) + "' and '" + SqlText(to) + "' ";

                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), strQuery);
                DataSet ds = new DataSet();
                // With no rows, nothing is written and the page carries on. No ReportViewer source
                // is added for this name, so the viewer stays empty.
                if (dt.Rows.Count > 0)
                {
                    // The download name is fixed, so every export from this block is saved under
                    // the same file name.
                    string attachment = "EmployeeLIst.xls";
                    System.IO.StringWriter stringWrite = new System.IO.StringWriter();
                    System.Web.UI.HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
                    DataGrid dgv = new DataGrid();
                    dgv.DataSource = dt;
                    dgv.DataBind();
                    // The grid is rendered into the string buffer before the response headers are
                    // set. The markup only exists in memory at this point.
                    dgv.RenderControl(htmlWrite);
                    Response.ContentType = "application/vnd.ms-excel";
                    // The attachment header makes the browser offer the HTML table as a file that
                    // Excel opens.
                    Response.AppendHeader("Content-Disposition", "attachment; filename=" + attachment);
                    this.EnableViewState = false;
                    Response.Write(stringWrite.ToString());
                    // The response ends here, which stops the remaining blocks and the normal page
                    // output.
                    Response.End();
                }
            }
            if (Session["ReportName"] == "DailyEmpDateWiseSummary")
            {
                // The same slash stripping as the Excel export. Both bounds again come from
                // rptfrdt, so only one office day is read.
                string from = Session["rptfrdt"].ToString();
                from = from.Replace("/", "");
                string to = Session["rptfrdt"].ToString();
                to = to.Replace("/", "");
                // The column list keeps the aliases the layout binds to. So the company id arrives
                // under Leave, the company name under BreakTime and the branch name under
                // LUNCHEARLYDEPARTURE. Changing those aliases would move values out of the fields
                // the report reads. OTDuration is wrapped in isnull, so a missing value shows as
                // 0.
                string strQuery = "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime],   Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],   Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture],   dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],isnull(Ta.OTDURATION,0) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],    Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate,  me.companyId as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as BreakTime,  dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL,  ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED  FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e  where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between '" + SqlText(from) + "' and '" + SqlText(to) + "' ";
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), strQuery);
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                // The date-wise summary binds the same dataset name as the daily performance
                // report.
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("ReportDailyperfomenceDs1", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/MonthlyDateWiseSummary.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyOvertimeReport")
            {
                // Monthly overtime rows for the rptfrdt–rpttodt range.
                DataTable dt = TelreVo.BusinessObject.Select_monthlyovertimeReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlyOvertimeDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/MonthlyOvertimeReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyMissPunch")
            {
                // Missing punches across the range. The dataset name keeps its spelling to match
                // the .rdlc.
                DataTable dt = TelreVo.BusinessObject.Select_MonthlyMissPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("MonthyMissPunchDs", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/MonthyMissPunchReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyManualPunch")
            {
                // The same method the single-day manual punch report uses, here with a real
                // from–to range.
                DataTable dt = TelreVo.BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlyManualPunchDs", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/MonthlyManualPunchReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyMachinePunch")
            {
                // The session connection string is read once for the machine punch query.
                string conn = HttpContext.Current.Session["con"].ToString();
                // Punches are matched to employees by card number, not employee id, and limited to
                // the ids in Temp_EmpId. The bounds are compared as style 103 dates with BETWEEN.
                string str = "Select ta.Tran_MachineRawPunchId,b.EmpName,b.CardNo,convert(varchar,ta.punchdatetime,103) as [PunchDate],convert(varchar(5),ta.punchdatetime,108)  as P_Day ,  ta.isManual,b.EmpCode as Paycode,ta.MachineNo  From Tran_MachineRawPunch ta ,Mst_Employee b where  b.empid in(select empid from Temp_EmpId) and  b.cardno=ta.cardno  and convert(datetime,convert(varchar(10),ta.punchdatetime,103),103)  between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',103)and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',103)   Order By  ta.punchdatetime  ";
                // Rows are ordered by punch time across all selected employees, not grouped by
                // employee.
                DataTable dt = Database.ExecuteTextDataTable(conn, str);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlyMachinePunchDs", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/MonthlyMachinePunchReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Select_LeaveDetail")
            {
                // The daily leave detail passes rptfrdt as both bounds, so only that date is read.
                DataTable dt = TelreVo.BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("Select_LeaveDetailReportDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/Select_LeaveDetailReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdMonthlyLeaveDetails")
            {
                // The monthly leave detail uses the real range and a separate layout with the same
                // dataset name.
                DataTable dt = TelreVo.BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("Select_LeaveDetailReportDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/Monthly_LeaveDetailReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "YearlyAbsent")
            {
                // The yearly absent report takes Session["Year"] as text.
                DataTable dt = TelreVo.BusinessObject.Select_YearlyAbsentReport(Session["Year"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("YearlyAbsentDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/YearlyAbsentReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Select_YearlyLeaveBal")
            {
                // Here Year must be an integer string. Convert.ToInt32 throws FormatException for
                // text such as an empty value.
                DataTable dt = TelreVo.BusinessObject.Select_YearlyLeaveBal(Convert.ToInt32(Session["Year"].ToString()));
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("YearlyLeave_BalReportDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/YearlyLeave_BalReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "YearlyPresent")
            {
                // The yearly present report passes Year as text, as the yearly absent report does.
                DataTable dt = TelreVo.BusinessObject.Select_YearlyPresentReport(Session["Year"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("YearlyPresentDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/YearlyPresentReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyStatement")
            {
                // The salary layout is fed by the monthly attendance method under the dataset name
                // SalaryReportDataSet.
                DataTable dt = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("SalaryReportDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/SalaryReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdEsi")
            {
                // In the salary blocks rptfrdt and rpttodt hold integers, not dates. Each value is
                // parsed with Convert.ToInt32 and throws FormatException if it holds date text.
                DataTable dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("SalaryMonthlyStatementDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/ESIReport1.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Overtime")
            {
                // Same paid-salary table as the block above, with the overtime salary layout.
                DataTable dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("SalaryMonthlyStatementDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/OtSalaryReport1.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdPfStatement")
            {
                // The PF statement uses the same paid-salary table and integer bounds.
                DataTable dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("SalaryMonthlyStatementDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/PfStatementReport1.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdMonthlyStatement")
            {
                // The monthly salary statement reads its layout from the SalaryReports folder and
                // binds MonthlySalaryStatementsDataSet.
                DataTable dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlySalaryStatementsDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "SalaryReports/MonthlySalaryStatements.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Rdpayslip")
            {
                // The payslip shares the statement's dataset name, so both layouts expect the same
                // columns.
                DataTable dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlySalaryStatementsDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "SalaryReports/Monthly_PaySlip.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdpayslipV")
            {
                // The V payslip layout uses the same table and dataset name as Rdpayslip.
                DataTable dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlySalaryStatementsDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "SalaryReports/Monthly_PaySlipV.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "RDTdsDetailsReport")
            {
                // FYear and TYear must both be integer strings, or Convert.ToInt32 throws
                // FormatException.
                DataTable dt = TelreVo.BusinessObject.Select_TDSReport_Print(Convert.ToInt32(Session["FYear"].ToString()), Convert.ToInt32(Session["TYear"].ToString()));
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("TdsDetailsReportDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "SalaryReports/TdsDetailsReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "OptLeaveTran")
            {
                // Leave transactions for the rptfrdt–rpttodt range, passed as text.
                DataTable dt = TelreVo.BusinessObject.Select_LeaveTran(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("Monthly_Leave_TransactionDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/Monthly_Leave_Transaction.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "YearlyLeaveBalance")
            {

                // Characters 6 to 9 of rptfrdt are taken as the year, which fits a dd/mm/yyyy or
                // mm/dd/yyyy string. A shorter value throws ArgumentOutOfRangeException, and
                // non-digits there turn the year into 0.
                string fro = SqlNumberList(Session["rptfrdt"].ToString().Substring(6, 4));
                // One row per employee and leave type from that year's opening balances, skipping
                // blank type codes. Consume sums LeaveAmount, while Balance subtracts the sum of
                // LeaveValue from Opening. isnull turns "no attendance rows" into 0: an opening of
                // 12 with LeaveValue total 3 gives Balance 9. This query does not filter by
                // Temp_EmpId.
                string str = "Select Distinct  Emp.EmpCode ,emp.CardNo,emp.EmpName  ,m.Opening,(select isnull(sum(LeaveAmount),0) as TotalConsume from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=" + fro + ") as Consume,m.Opening-(select isnull(sum(LeaveValue),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=" + fro + ") as Balance, m.LTypeCode as Leave ,b.Branch_Name,c.CompanyName,d.Dept_Name ,desig.Desig_Name, 'temp1' as temp1,'Temp2' as temp2 ,'Temp3' as temp3,'temp4' as temp4 from  Mst_LeaveOpening m  ,Mst_Employee Emp,Mst_Branch b,Mst_company c, Mst_Department d ,Mst_Designation desig where  YearNo=" + fro + "  ANd m.LTypeCode<>'' and  Emp.BranchId=b.BranchId and emp.companyid=c.companyid and emp.DeptId=d.DeptId  and emp.DesigId=desig.desigid  And m.empid=emp.EmpId order by emp.EmpCode  ";
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("YearlyLeaveBalanceReportDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/YearlyLeaveBalanceReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyRdPerformancewithLeave")
            {
                // Performance with leave for the rptfrdt–rpttodt range, shown in the daily layout.
                DataTable dt = TelreVo.BusinessObject.MonthlyPerformanceWithLeaveReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlyPerformanceLeaveReportDataSet", dt);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/DailyPerformanceLeaveReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyBreakwisePerformance")
            {
                string connn = HttpContext.Current.Session["con"].ToString();
                // Runs the break procedure by bare name with two quoted bounds, the first
                // statement of the batch.
                string str = " Select_BreakReport_Print   '"+ SqlText(Session["rptfrdt"].ToString()) +"','" + SqlText(Session["rpttodt"].ToString()) + "'";
                DataTable dt = Database.ExecuteTextDataTable(connn, str);
                DataSet ssdt = new DataSet();
                ssdt.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("BreaksReportDataSet",ssdt.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/BreaksReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "BreakwisePerformance")
            {
                string connn = HttpContext.Current.Session["con"].ToString();
                // The daily break report passes rptfrdt twice to the same procedure, making a
                // one-day range.
                string str = " Select_BreakReport_Print   '" + SqlText(Session["rptfrdt"].ToString()) + "','" + SqlText(Session["rptfrdt"].ToString()) + "'";
                DataTable dt = Database.ExecuteTextDataTable(connn, str);
                DataSet ssdt = new DataSet();
                ssdt.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("BreaksReportDataSet",ssdt.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Persian_Report/DailyBreaksReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "rdDistance")
            {
                // GPS rows are matched to employees by card number. A punch row with no matching
                // employee, department, designation, branch or company drops out. The day match
                // compares mm/dd/yyyy text (style 101) for equality, so rptfrdt must be written
                // that way, zero-padded.
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString()," select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,101)='" + SqlText(Session["rptfrdt"].ToString()) + "'  order by G.cardno");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("GpsDataSet", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSRouting.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                // Made visible, as in the Department block, before the refresh.
                this.ReportViewer1.Visible = true;
                this.ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "RdWorkinghrs")
            {
                // Same single-day GPS selection, with t1 holding the first time as hh:mm and t2
                // the second time as hh:mm:ss.
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString()," select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,101)='" + SqlText(Session["rptfrdt"].ToString()) + "'  order by G.cardno");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("GpsDataSet", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSDurationReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.Visible = true;
                this.ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "RdOtherReport")
            {
                // Manual location punches are kept only when ImageData is present. t1 joins the
                // punch date in dd/mm/yyyy form with its hh:mm time, and t5 carries the stored
                // location text.
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString()," select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName , convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2,'t3' as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID  And ImageData is not null  And Convert(char(10),Punchdatetime,101)='" + SqlText(Session["rptfrdt"].ToString()) + "'  order by G.cardno");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("GpsPhotoReportDataSet", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Gpsreport/GpsPhotoReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.Visible = true;
                this.ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "rdmonthlyDistance")
            {
                string connn = HttpContext.Current.Session["con"].ToString();
                // Monthly GPS routing over a style 101 date range. Rows are ordered by punch time
                // first, then card number.
                string str = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And convert(datetime,Convert(char(10),Punchdatetime1,101),101) between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)  and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)  order by Punchdatetime1,G.cardno";
                // The monthly GPS routing query runs on the session connection read just above.
                DataTable dt = Database.ExecuteTextDataTable(connn, str);
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("GpsDataSet", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSRoutingmonthly.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.Visible = true;
                this.ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "RdmonthlyWorkinghrs")
            {
                string connn = HttpContext.Current.Session["con"].ToString();
                // Duration rows over the mm/dd/yyyy range. t1 and t2 are formatted as in the daily
                // working-hours block, and the order is by first punch time, then card.
                string str = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And convert(datetime,Convert(char(10),Punchdatetime1,101),101) between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101) and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)  order by Punchdatetime1,G.cardno";
                DataTable dt = Database.ExecuteTextDataTable(connn, str);
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("GpsDataSet", ds.Tables[0]);
                // The monthly duration layout binds the same GpsDataSet name as the other GPS
                // routing reports.
                this.ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSDurationMonthlyReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.Visible = true;
                this.ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "RdmonthlyOtherReport")
            {
                string connn = HttpContext.Current.Session["con"].ToString();
                // Monthly photo-punch list over the same kind of date range, ordered by punch
                // time, then card.
                string str = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2,'t3' as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID  And ImageData is not null  And convert(datetime,Convert(char(10),Punchdatetime,101),101) between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101) and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)  order by Punchdatetime,G.cardno";
                // The photo-punch query runs against the session connection.
                DataTable dt = Database.ExecuteTextDataTable(connn, str);
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                // The monthly photo layout binds the same dataset name as the daily photo report.
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("GpsPhotoReportDataSet", ds.Tables[0]);
                this.ReportViewer1.LocalReport.ReportPath = "Gpsreport/GpsPhotoMonthlyReport.rdlc";
                this.ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.Visible = true;
                this.ReportViewer1.LocalReport.Refresh();

            }
        }
    }
    /// <summary>
    /// Leaves the viewer for the employee profile page without clearing any session values.
    /// </summary>
    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("EmployeeProfile.aspx");
    }
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        // Sends the user back to the page named in Session["pagename"]. If that key is missing,
        // ToString throws a NullReferenceException before any redirect happens.
        Response.Redirect(Session["pagename"].ToString());
    }
}
