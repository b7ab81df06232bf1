/*
 * Builds one report, chosen by the value in Session["ReportName"], and either shows it in the
 * local ReportViewer control or streams it to the browser as a spreadsheet download. On a first
 * load that is not a postback, Page_Load checks for a user id, then tests the report name against
 * one literal key per report; since no two keys are equal, at most one block runs. Each block gets
 * a DataTable in one of two ways: from a BusinessObject method, or from SQL text run by
 * Database.ExecuteTextDataTable on the connection string in Session["con"]. It then wraps the
 * table in a ReportDataSource and points the viewer at an .rdlc layout. Date and year bounds come
 * from the session keys rptfrdt, rpttodt, Year, FYear and TYear, and each report expects them in
 * its own text form. Text spliced into SQL goes first through SqlSafe, SafeIdList or SafeNumber,
 * and two click handlers leave the page for welcome.aspx or the page named in Session["pagename"].
 */
using TelreVo;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Reporting.WebForms;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.IO;
using System.Data.Sql;

public partial class ReportViewer : System.Web.UI.Page
{
    private string comp_name;
    private string comp_address;
    private string comp_phone;

    /// <summary>
    /// Runs on every request. The title and the no-cache header are set each time, but all report
    /// set-up sits inside the !IsPostBack branch, so a postback from the viewer or a button
    /// rebuilds no data source. Session values are read with ToString(), so if a chosen block needs
    /// a key that is missing, a NullReferenceException is raised before any query runs.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        Title = "Report->:Report Viewer";
        // Sets Cache-Control to no-cache, so the browser asks the server again instead of reusing
        // a stored copy of a report page built from earlier session values.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            // Database.menutype picks the CSS class on ReportViewer12: the value "H" gives
            // container-fluid, and any other value, null included, gives container.
            if (TelreVo.Database.menutype == "H")
            {
                this.ReportViewer12.Attributes.Add("class", "container-fluid");
            }
            else
            {
                this.ReportViewer12.Attributes.Add("class", "container");
            }
            // Without a user id in session no report is built. Response.Redirect with only a URL
            // ends the response, and the return keeps this method from reaching the report blocks
            // in any case.
            if (    Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
           

            // Each if below compares Session["ReportName"] with one literal key. The blocks are
            // not chained with else, but every key is a different literal, so at most one of them
            // builds a report on a given load. The name passed to each ReportDataSource must equal
            // the dataset name declared inside the .rdlc layout, because the local report looks up
            // its data by that name.
            if (Session["ReportName"] == "Department")
            {
                // The table is put into a new DataSet only to be read back as ds.Tables[0]. A
                // DataTable can belong to one DataSet at a time, so Add throws ArgumentException
                // if the returned table already sits in another set.
                DataTable DTDept = BusinessObject.SelectMst_DepartmentPrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(DTDept);
                ReportDataSource datasource = new ReportDataSource("DepartmentReport", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "report_swedish/DepartmentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                // This block and the GPS blocks near the end set Visible to true themselves; the
                // other blocks leave Visible as it already is.
                ReportViewer1.Visible = true;
                // Refresh makes the viewer process the layout again with the data source just
                // added.
                ReportViewer1.LocalReport.Refresh();
            }

            // The key is the literal "Desgnation", so the page that stores ReportName has to use
            // this exact text for the designation report to run.
            if (Session["ReportName"] == "Desgnation")
            {
                DataTable DTDesig = BusinessObject.SelectMst_DesignationPrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(DTDesig);
                ReportDataSource datasource = new ReportDataSource("DesigReport", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "report_swedish/DesigReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);              
                ReportViewer1.LocalReport.Refresh();
            }

            // Session["Branch_per"] supplies the BranchId values for the IN clause. An empty value
            // becomes "0", so the SQL reads IN(0) rather than IN(), and a null entry throws at
            // ToString, unlike in the Employee block below.
            if (Session["ReportName"] == "Branch")
            {
                string con;
                con = Session["Branch_per"].ToString();
                if (con.Length <= 0)
                {
                    con = "0";
                }
                // SafeIdList passes a list such as "2, 5" or "'2','5'" through unchanged and turns
                // any other text into "0". With "2,x" the query therefore returns only rows whose
                // BranchId is 0. Rows are ordered by branch name.
                DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " SELECT [Branch_Name],[Address],[PhoneNo],[EmailId]  FROM dbo.Mst_Branch where BranchId in(" + SafeIdList(con) + ") Order by [Branch_Name]  ");
                DataSet Ds1 = new DataSet();
                Ds1.Tables.Add(dt1);
                ReportDataSource datasource = new ReportDataSource("DataSetBranch", Ds1.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "report_Swedish/ReportBranch.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "Grade")
            {


                DataTable DTDesig = BusinessObject.SelectMst_GradePrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(DTDesig);
                ReportDataSource datasource = new ReportDataSource("DataSetGrade", ds.Tables[0]);

                // This layout is read from the report folder rather than report_swedish, as in
                // several other blocks; ReportPath is relative, so the named .rdlc must exist at
                // that location.
                ReportViewer1.LocalReport.ReportPath = "report/ReportGrade.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }


            if (Session["ReportName"] == "EmploymentType")
            {
                DataTable DTDesig = BusinessObject.SelectMst_EmploymentTypePrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(DTDesig);
                ReportDataSource datasource = new ReportDataSource("DataSetEmploymentType", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "report/ReportEmploymentType.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }


            if (Session["ReportName"] == "ShiftDetail")
            {
                DataTable DTDesig = BusinessObject.SelectMst_ShiftPrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(DTDesig);
                ReportDataSource datasource = new ReportDataSource("DataSetShiftDetails", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "report_Swedish/ReportShiftDetails.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();

            }

            // Company_per is handled like Branch_per: empty text becomes "0", and SafeIdList keeps
            // only a list of digit ids for the IN clause. A null session entry throws at ToString
            // before the length check.
            if (Session["ReportName"] == "Company")
            {
                string comp;
                comp = "";
                if (Session["Company_per"].ToString().Length > 0)
                {
                    comp = Session["Company_per"].ToString();
                }
                else
                {
                    comp = "0";
                }

                // Returns one row per permitted company with its registration and tax numbers,
                // ordered by CompanyName. With the fallback "0", only a company whose id is 0 can
                // appear.
                DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " SELECT [CompanyName],[Description],[Address],[PhoneNo] ,[Vat_No],[Pf_No],[Tan_No],[Reg_No],[Esi_No],[Pan_No]  FROM dbo.Mst_Company  Where Companyid in(" + SafeIdList(comp) + ")  Order by [CompanyName] ");
                DataSet Ds1 = new DataSet();
                Ds1.Tables.Add(dt1);
                ReportDataSource datasource = new ReportDataSource("CompanyReportDataset", Ds1.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_Swedish/CompanyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }
            
            if (Session["ReportName"] == "Holiday")
            {
                DataTable DTDesig = BusinessObject.SelectMst_HolidayPrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(DTDesig);
                ReportDataSource datasource = new ReportDataSource("DataSetHoliDays", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath  = "report_swedish/ReportHoliDays.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "LeaveType")
            {
                DataTable DTDesig = BusinessObject.SelectMst_LeaveTypePrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(DTDesig);
                ReportDataSource datasource = new ReportDataSource("DataSetLeaveType", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "report_swedish/ReportLeaveType.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }

            // Unlike the Branch block, this block handles a missing Branch_per: it stores "0" in
            // the session entry for later requests and uses "0" in the query. An empty string also
            // becomes "0".
            if (Session["ReportName"] == "Employee")
            {
                string comp,branch;
                comp = "";
                branch = "";
                if (Session["Branch_per"] != null)
                {

                    branch = Session["Branch_per"].ToString();
                    comp = (branch).Length.ToString();
                    if (branch.Length == 0)
                    {
                        branch = "0";
                    }
                    else
                    {
                        branch = Session["Branch_per"].ToString();
                    }
                    
                }
                else
                {
                    Session["Branch_per"] = "0";
                    branch = "0";
                }


                // The comma-separated FROM list with equality conditions acts as a set of inner
                // joins. An employee without a matching company, department, designation, branch,
                // office time policy or shift row is therefore left out. The first column returns
                // PhoneNo under the alias ShiftName. Join and shift-start dates come out as
                // dd/mm/yyyy text (style 103), and rows are ordered by EmpCode.
                DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "   select a.PhoneNo as ShiftName ,empname,FatherName,EmpCode,CardNo,convert(char(10),DateofJoin,103) as DateofJoin,   convert(char(10),ShiftStartDate,103) as ShiftStartDate,  b.CompanyName,c.Dept_Name,d.Desig_Name,e.Branch_Name,f.OfficeTimePolicyName,  g.ShiftName,a.ShiftType,g.FirstOffDay,g.SecondOffDayType,g.SecondOffDay,g.SecondWeekOffDays  From dbo.mst_employee a,dbo.Mst_Company b,dbo.Mst_Department C,dbo.Mst_Designation d,dbo.Mst_Branch e,   dbo.Mst_EmpOfficeTime f,dbo.Mst_Shift g  where a.CompanyId=b.CompanyId and a.DeptId =c.DeptId and a.DesigId=d.DesigId  and a.branchid=e.BranchId and a.OTimePoliceId =f.OTimePoliceId and a.shiftid=g.ShiftId and a.branchid in(" + SafeIdList(branch) + ") order by EmpCode   ");
                DataSet Ds1 = new DataSet();
                Ds1.Tables.Add(dt1);
                ReportDataSource datasource = new ReportDataSource("DataSetEmployeeReport", Ds1.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_swedish/ReportEmployee.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }

            

            if (Session["ReportName"] == "Emptimepolicy")
            {

                // The office time policy rows come straight from BusinessObject and bind as
                // DataSetOfficeTomePolicy, the name this layout declares.
                DataTable DTDesig = BusinessObject.Selectmst_employeeTimePolicyPrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(DTDesig);
                ReportDataSource datasource = new ReportDataSource("DataSetOfficeTomePolicy", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "report/ReporOfficeTimePolicy.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "Dailyperfomence")
            {

                // rptfrdt is handed over as raw text. The date form it must take is set by
                // Select_DailyPerformanceReportPrint, not checked here.
                DataTable DTDesig = BusinessObject.Select_DailyPerformanceReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(DTDesig);
                ReportDataSource datasource = new ReportDataSource("ReportDailyperfomenceDs1", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_swedish/ReportDailyperfomence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "DailyAttendence")
            {

                // The daily attendance method gets the same raw rptfrdt text as the performance
                // report above, and binds under its own dataset name.
                DataTable DTDesig = BusinessObject.Select_DailyAttendenceReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(DTDesig);
                ReportDataSource datasource = new ReportDataSource("DataSetDailyAttendence", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "report_swedish/ReportDailyAttendence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "NytShiftReportWithDate")
            {
                string Query1;
                // The office date is turned into dd/mm/yyyy text (style 103) and compared with
                // rptfrdt as a string, so rptfrdt must be in exactly that form, for example
                // "05/03/2024". A value such as "5/3/2024" matches no row. The join with
                // Temp_EmpId keeps only employees whose id is in that table, and DISTINCT removes
                // repeated rows that the joins can produce. The six 't' columns are constant
                // placeholders.
                Query1 = "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,convert(char(10),IN1,103)as Datein,convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,103)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(varchar(10),t.dateoffice,103)='" + SqlSafe(Session["rptfrdt"].ToString()) + "' order by e.empcode,e.cardno   ";
                DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), Query1);
                DataSet Ds1 = new DataSet();
                Ds1.Tables.Add(dt1);
                ReportDataSource datasource = new ReportDataSource("DailyNytReportDataSet", Ds1.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "report/DailyNytReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "MNytShiftReportWithDate")
            {
                string Query1;
                // Office dates and both session dates are read as style 101 (mm/dd/yyyy) and
                // compared with BETWEEN as dates. Both session dates must use the mm/dd/yyyy form.
                Query1 = "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,  convert(char(10),IN1,120)as Datein,convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,120)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,'" + SqlSafe(Session["rptfrdt"].ToString()) + "',101)  And  convert(datetime,'" + SqlSafe(Session["rpttodt"].ToString()) + "',101) order by e.empcode,e.cardno   ";
                // This block reuses the dataset name DailyNytReportDataSet from the daily block,
                // with the monthly layout. Its dates come out in style 120 (yyyy-mm-dd) instead of
                // style 103.
                DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), Query1);
                DataSet Ds1 = new DataSet();
                Ds1.Tables.Add(dt1);
                ReportDataSource datasource = new ReportDataSource("DailyNytReportDataSet", Ds1.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "report/MonthlyNytReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "MNytShiftReportWithDate1")
            {
                string Query1;
                // This block exports a spreadsheet. ROW_NUMBER ordered by empcode fills the S.N.
                // column, and the quoted aliases become the header cells. Middle and last names
                // are returned as empty strings, and HOURSWORKED is passed through
                // dbo.convertTime. The date range uses style 101, as in the block above.
                Query1 = "select  Distinct ROW_NUMBER() Over (Order by empcode) As [S.N.],e.empcode  'Emp ID',e.Empname as ' First Name' ,'' as 'Middle Name' ,'' as 'Last Name', convert(char(10),IN1,120) as 'Date Of Month',convert(char(5),IN1,108)as 'Arrival Time',convert(char(5),OUT2,108) as 'Departure Time',  dbo.convertTime(t.HOURSWORKED) AS 'Total working Hrs in a day' from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,'" + SqlSafe(Session["rptfrdt"].ToString()) + "',101)  And  convert(datetime,'" + SqlSafe(Session["rpttodt"].ToString()) + "',101) order by e.empcode   ";
                DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), Query1);
                DataSet Ds1 = new DataSet();
                Ds1.Tables.Add(dt1);
                // The DataGrid is created in code, never added to the page, and bound to the rows.
                // AutoGenerateColumns is true by default, so each result column becomes a grid
                // column headed by its alias.
                DataGrid gd = new DataGrid();
                gd.DataSource = dt1;
                gd.DataBind();
                // DateTime.Now.Date is formatted with the current culture's default pattern, which
                // includes a time part. Under en-US the name is first "BooksList-3/5/2024 12:00:00
                // AM.xls". The next line removes only the slashes, which gives "BooksList-352024
                // 12:00:00 AM.xls".
                string filename = "BooksList-" + System.DateTime.Now.Date + ".xls";
                filename = filename.Replace("/", "");
                // ClearContent drops any output already buffered for this page. Buffering keeps
                // the headers changeable until the body is sent, so the download holds only the
                // style block and the table.
                Response.ClearContent();
                Response.Buffer = true;
                // The attachment disposition makes the browser save the response as a file of this
                // name. The ms-excel content type lets a spreadsheet program open the HTML table.
                Response.AddHeader("content-disposition", "attachment; filename=" + filename);
                Response.ContentType = "application/vnd.ms-excel";
                this.EnableViewState = false;
                StringWriter tw = new StringWriter();
                HtmlTextWriter hw = new HtmlTextWriter(tw);
                gd.HeaderStyle.Font.Bold = true;
                gd.RenderControl(hw);
                // The style block is written before the table, so the dotted borders and centred
                // cells apply when the HTML is opened as a sheet.
                Response.Write("<style> TABLE { border:dotted 1px #999; } TD { border:dotted 1px #D5D5D5; text-align:center } </style>");
                Response.Write(tw.ToString());
                // Response.End stops the request by throwing ThreadAbortException. The viewer page
                // is never rendered, and no later statement in Page_Load runs.
                Response.End();
                gd = null;
            }

            if (Session["ReportName"] == "DailyPresent")
            {

                // DailyPresent calls Select_DailyAbsetismReportPrint1, while dailyAbsent below
                // calls Select_DailyAbsetismReportPrint. Both receive the raw rptfrdt text.
                DataTable DTDesig = BusinessObject.Select_DailyAbsetismReportPrint1(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(DTDesig);
                ReportDataSource datasource = new ReportDataSource("DataSetDailyPresent", ds.Tables[0]);


                ReportViewer1.LocalReport.ReportPath = "report_swedish/ReportDailyPresent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();

            }


            if (Session["ReportName"] == "dailyAbsent")
            {
                DataTable DTDesig = BusinessObject.Select_DailyAbsetismReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(DTDesig);
                ReportDataSource datasource = new ReportDataSource("DailyAbsentReportDataSet", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "report_swedish/DailyAbsentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }
			
			 // In this query, timeloss is the lunch minutes taken (out1 to in2) minus the planned
			 // lunch (LUNCHSTARTTIME to LUNCHENDTIME), passed through dbo.convertTime. For
			 // example, out1 13:00 and in2 13:50 give 50 minutes, a 13:00 to 13:30 lunch gives 30,
			 // and the value passed is 20. Manual joins four manual flags with commas; under SQL
			 // Server's default CONCAT_NULL_YIELDS_NULL setting, one NULL flag makes the whole
			 // column NULL. The 18 punch times appear as temp1 to temp4 and punch5 to punch18.
			 if (Session["ReportName"] == "DailyPunhingreport")
            {

                // The office date is compared as mm/dd/yyyy text (style 101) with the trimmed
                // rptfrdt. Here the session date must look like "03/05/2024" for 5 March, not the
                // dd/mm/yyyy form NytShiftReportWithDate uses. CONVERT to VARCHAR(5) with style
                // 108 keeps the first five characters of hh:mi:ss, so 08:05:30 becomes "08:05",
                // and Right(...,7) returns that whole string. Company and branch names come from
                // correlated subqueries and are NULL when no master row exists.
                DataTable DTPrint =Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(), "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime], Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks], Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay], Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate, Ta.LEAVECODE as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as CompanyName,dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as Branch_Name, Ta.LUNCHLATEARRIVAL,ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED,des.Desig_name,Right(CONVERT(VARCHAR(5),Ta.punch1,108),7)    as temp1,Right(CONVERT(VARCHAR(5),Ta.punch2,108),7)    as temp2,Right(CONVERT(VARCHAR(5),Ta.punch3,108),7)    as temp3,Right(CONVERT(VARCHAR(5),Ta.punch4,108),7)    as temp4,Right(CONVERT(VARCHAR(5),Ta.Punch5,108),7) as punch5,Right(CONVERT(VARCHAR(5),Ta.Punch6,108),7) as punch6,Right(CONVERT(VARCHAR(5),Ta.Punch7,108),7) as punch7,Right(CONVERT(VARCHAR(5),Ta.Punch8,108),7) as punch8,Right(CONVERT(VARCHAR(5),Ta.Punch9,108),7) as punch9,Right(CONVERT(VARCHAR(5),Ta.Punch10,108),7) as punch10,Right(CONVERT(VARCHAR(5),Ta.Punch11,108),7) as punch11,Right(CONVERT(VARCHAR(5),Ta.Punch12,108),7) as punch12,Right(CONVERT(VARCHAR(5),Ta.Punch13,108),7) as punch13,Right(CONVERT(VARCHAR(5),Ta.Punch14,108),7) as punch14,Right(CONVERT(VARCHAR(5),Ta.Punch15,108),7) as punch15,Right(CONVERT(VARCHAR(5),Ta.Punch16,108),7) as punch16,Right(CONVERT(VARCHAR(5),Ta.Punch17,108),7) as punch17,Right(CONVERT(VARCHAR(5),Ta.Punch18,108),7) as punch18 FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,dbo.Mst_Designation des,dbo.Temp_EmpId e where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId and des.desigid=me.desigid and convert(varchar(10),ta.dateoffice,101)='" + SqlSafe(Session["rptfrdt"].ToString().Trim()) + "'");
                DataSet ds = new DataSet();
                ds.Tables.Add(DTPrint);
                ReportDataSource datasource = new ReportDataSource("AllinOutDataSet2", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "report_swedish/AllInoutReportNew.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }
            
			if (Session["ReportName"] == "MonthlyPunhingreport")
            {
                string StartFrom, ToDate;
                // StartFrom swaps the first two fields of rptfrdt: characters 3–4 come first, then
                // 0–1, then the year at 6–9, so "03/05/2024" becomes "05/03/2024". Each piece goes
                // through SafeNumber, so a piece that is not all digits becomes "0". A string
                // shorter than 10 characters makes Substring throw ArgumentOutOfRangeException.
                StartFrom = SafeNumber(Session["rptfrdt"].ToString().Substring(3, 2)) + "/" + SafeNumber(Session["rptfrdt"].ToString().Substring(0, 2)) + "/" + SafeNumber(Session["rptfrdt"].ToString().Substring(6, 4));
                // ToDate is built from rpttodt in the same way, so "03/31/2024" becomes
                // "31/03/2024".
                ToDate = SafeNumber(Session["rpttodt"].ToString().Substring(3, 2)) + "/" + SafeNumber(Session["rpttodt"].ToString().Substring(0, 2)) + "/" + SafeNumber(Session["rpttodt"].ToString().Substring(6, 4));
                // StartFrom and ToDate are placed into the select list as quoted text, as the
                // timeloss and OTAmount columns. The range filter itself reads the raw session
                // dates as style 101 dates, and the rows are ordered by office date.
                DataTable DTPrint = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(), "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime], Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks], Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], '" + ToDate + "' AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay], Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate, Ta.LEAVECODE as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as CompanyName,'" + StartFrom + "' as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as Branch_Name, Ta.LUNCHLATEARRIVAL,ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED,des.Desig_name,Right(CONVERT(VARCHAR(5),Ta.punch1,108),7)    as temp1,Right(CONVERT(VARCHAR(5),Ta.punch2,108),7)    as temp2,Right(CONVERT(VARCHAR(5),Ta.punch3,108),7)    as temp3,Right(CONVERT(VARCHAR(5),Ta.punch4,108),7)    as temp4,Right(CONVERT(VARCHAR(5),Ta.Punch5,108),7) as punch5,Right(CONVERT(VARCHAR(5),Ta.Punch6,108),7) as punch6,Right(CONVERT(VARCHAR(5),Ta.Punch7,108),7) as punch7,Right(CONVERT(VARCHAR(5),Ta.Punch8,108),7) as punch8,Right(CONVERT(VARCHAR(5),Ta.Punch9,108),7) as punch9,Right(CONVERT(VARCHAR(5),Ta.Punch10,108),7) as punch10,Right(CONVERT(VARCHAR(5),Ta.Punch11,108),7) as punch11,Right(CONVERT(VARCHAR(5),Ta.Punch12,108),7) as punch12,Right(CONVERT(VARCHAR(5),Ta.Punch13,108),7) as punch13,Right(CONVERT(VARCHAR(5),Ta.Punch14,108),7) as punch14,Right(CONVERT(VARCHAR(5),Ta.Punch15,108),7) as punch15,Right(CONVERT(VARCHAR(5),Ta.Punch16,108),7) as punch16,Right(CONVERT(VARCHAR(5),Ta.Punch17,108),7) as punch17,Right(CONVERT(VARCHAR(5),Ta.Punch18,108),7) as punch18 FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,dbo.Mst_Designation des,dbo.Temp_EmpId e where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId and des.desigid=me.desigid and convert(datetime,convert(varchar(10),ta.dateoffice,101),101) between convert(datetime,'" + SqlSafe(Session["rptfrdt"].ToString().Trim()) + "',101)  and convert(datetime,'" + SqlSafe(Session["rpttodt"].ToString()) + "',101)  order by  dateoffice");
                DataSet ds = new DataSet();
                ds.Tables.Add(DTPrint);
                ReportDataSource datasource = new ReportDataSource("AllinOutDataSet2", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_swedish/AllInoutReportNewMonthly.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "Accessreportwithlocation")
            {
                string Query1;
                // Raw machine punches are matched to employees by card number and to machines by
                // machine number. A punch whose card or machine has no master row is left out. The
                // date range is compared as style 101 dates.
                Query1 = "select  t.MachineNo,Branch_name as Location,Empcode,empname as EmployeeName,convert(char(10),punchdatetime,103) as 'Visit-Date',convert(char(5),punchdatetime,108) as 'Visit-Time' from  tran_machinerawpunch t , mst_employee e, mst_machineType1 m ,mst_branch B where t.cardno=e.cardno and e.branchid=B.branchid    And  m.machineno=t.machineno and  convert(datetime,convert(varchar(10),punchdatetime,101),101)  Between  convert(datetime,'" + SqlSafe(Session["rptfrdt"].ToString()) + "',101) And   convert(datetime,'" + SqlSafe(Session["rpttodt"].ToString()) + "',101) Order by Empcode , punchdatetime";

                DataTable DTPrint = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(), Query1);
                DataSet ds = new DataSet();
                ds.Tables.Add(DTPrint);
                ReportDataSource datasource = new ReportDataSource("DailypunchingDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/AccessReportwithlocation.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }

            // DailyOverTime and Dailyovertimesummay load the same Select_DailyOverTimeReportPrint
            // rows for rptfrdt. They differ only in the dataset name and the layout file.
            if (Session["ReportName"] == "DailyOverTime")
            {

                DataTable DTDesig = BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(DTDesig);
                ReportDataSource datasource = new ReportDataSource("DataSetDaily_ot_Time", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportDaily_ot_Time.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "Dailyovertimesummay")
            {

                DataTable DTDesig = BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(DTDesig);
                ReportDataSource datasource = new ReportDataSource("DataSetDailyOT", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportDailyOTSummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "DailyDepartmentwisesummary")
            {

                // The department-wise summary gets the raw rptfrdt text; its grouping comes from
                // Select_DailyDeptwiseReportPrint and its layout.
                DataTable DTDesig = BusinessObject.Select_DailyDeptwiseReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(DTDesig);
                ReportDataSource datasource = new ReportDataSource("DataSetDailyDepartmentwisesummary", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_swedish/ReportDailyDepartmentwisesummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "DailyLateArrival")
            {

                // The late-arrival and early-departure reports below each call their own
                // BusinessObject method with the raw rptfrdt.
                DataTable DTDesig = BusinessObject.Select_DailyLateArrival(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(DTDesig);
                ReportDataSource datasource = new ReportDataSource("DataSetDailyLateArrival", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_swedish/ReportDailyLateArrival.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyEarlyDeparture")
            {

                DataTable DTDesig = BusinessObject.Select_DailyEarlyDeparture(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(DTDesig);
                ReportDataSource datasource = new ReportDataSource("DataSetDailyEarlyDeparture", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_swedish/ReportDailyEarlyDeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }
            

            if (Session["ReportName"] == "AllIn_OutReport")
            {


                // The text is a procedure name followed by one quoted argument. SQL Server runs a
                // procedure named as the first statement of a batch without EXEC, so rptfrdt, with
                // its quotes doubled by SqlSafe, becomes the procedure's parameter.
                DataTable DTDesig = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Seelct_In_Out_Table_Print  '" + SqlSafe(Session["rptfrdt"].ToString()) + "'");
                DataSet ds = new DataSet();
                ds.Tables.Add(DTDesig);
                ReportDataSource datasource = new ReportDataSource("DailyAll_InOutReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/DailyAll_InOutReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }

            

            if (Session["ReportName"] == "OutDutyReport")
            {


                // rptfrdt is passed as both start and end, so the summary covers one day. The
                // table goes to ReportDataSource directly, since it accepts a DataTable without
                // the DataSet wrapper used in earlier blocks.
                DataTable DTDesig = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(),3);

                ReportDataSource datasource = new ReportDataSource("TeaDailyReportDataSet", DTDesig);
                ReportViewer1.LocalReport.ReportPath = "report_swedish/OutDutyDailyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();


            }


            if (Session["ReportName"] == "LunchReport")
            {

                string cnm =HttpContext.Current.Session["con"].ToString();

                // The fromDate and todate columns both repeat rptfrdt, and the filter compares the
                // office date as mm/dd/yyyy text (style 101) with it. dur1 and dur2 subtract
                // datetimes: the difference is a datetime counted from 1900-01-01, and style 120
                // writes it as "1900-01-01 00:45:00". SUBSTRING from position 12 for 5 characters
                // keeps "00:45" when Break1in is 13:00 and Break1out 13:45. A break of a day or
                // more loses its day part, and a NULL break time gives a NULL duration.
                DataTable dtM = Database.ExecuteTextDataTable(cnm, "select Empname,e.empid,e.cardno,e.empname,b.shiftcode,branch_name,companyname,dept_name,desig_name ,convert(char(10),dateoffice,103) as dateoffice, '" + SqlSafe(Session["rptfrdt"].ToString()) + "' as fromDate,'" + SqlSafe(Session["rptfrdt"].ToString()) + "' as todate,CONVERT(char(5),Break1in,108) as Break1in,CONVERT(char(5),Break1out,108) as Break1out,CONVERT(char(5),Break2in,108) as Brach2in,CONVERT(char(5),Break2out,108) as Break1out,SUBSTRING(CONVERT(VARCHAR(20),(Break1out - Break1in),120),12,5)AS dur1, SUBSTRING(CONVERT(VARCHAR(20),(Break2out - Break2in),120),12,5)AS dur2,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from BreakDetails  b , mst_employee e ,temp_empid t,mst_department dept,mst_designation des, mst_company c,mst_branch b1 where e.empid=b.empid   and t.empid=e.empid and e.deptid=dept.deptid and e.desigid=des.desigid and e.companyid=c.companyid and e.branchid=b1.branchid and convert(char(10),dateoffice,101)='" + SqlSafe(Session["rptfrdt"].ToString()) + "'");


                ReportDataSource datasource = new ReportDataSource("NewBreakWiseReportDataSet", dtM);
                ReportViewer1.LocalReport.ReportPath = "Report/NewBreakWiseReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);

                ReportViewer1.LocalReport.Refresh();




            }


            if (Session["ReportName"] == "TearReport")
            {


                // Passes 1 as the third argument and rptfrdt as both bounds. MonthlyTeaReport
                // below passes the same 1 with the range from rptfrdt to rpttodt.
                DataTable DTDesig = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(),1);

                ReportDataSource datasource = new ReportDataSource("TeaDailyReportDataSet", DTDesig);
                ReportViewer1.LocalReport.ReportPath = "Report/TeaDailyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();


            }
            if (Session["ReportName"] == "MonthlyTeaReport")
            {


                DataTable DTDesig = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 1);

                ReportDataSource datasource = new ReportDataSource("TeaDailyReportDataSet", DTDesig);
                ReportViewer1.LocalReport.ReportPath = "Report/TeaMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();


            }
            if (Session["ReportName"] == "MonthlyOutDutyReport")
            {


                // The monthly out-duty report passes break kind 3, as the daily out-duty report does.
                DataTable DTDesig = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 3);

                ReportDataSource datasource = new ReportDataSource("TeaDailyReportDataSet", DTDesig);
                ReportViewer1.LocalReport.ReportPath = "report_swedish/OutDutyMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();


            }

            if (Session["ReportName"] == "MonthlyLunchReport")
            {

                string cnm = HttpContext.Current.Session["con"].ToString();

                // Monthly variant of the lunch query. The range is compared as style 101 dates and
                // the rows are ordered by office date.
                DataTable dtM = Database.ExecuteTextDataTable(cnm, "select Empname,e.empid,e.cardno,e.empname,b.shiftcode,branch_name,companyname,dept_name,desig_name ,convert(char(10),dateoffice,103) as dateoffice, '" + SqlSafe(Session["rptfrdt"].ToString()) + "' as fromDate,'" + SqlSafe(Session["rpttodt"].ToString()) + "' as todate,CONVERT(char(5),Break1in,108) as Break1in,CONVERT(char(5),Break1out,108) as Break1out,CONVERT(char(5),Break2in,108) as Brach2in,CONVERT(char(5),Break2out,108) as Break1out,SUBSTRING(CONVERT(VARCHAR(20),(Break1out - Break1in),120),12,5)AS dur1, SUBSTRING(CONVERT(VARCHAR(20),(Break2out - Break2in),120),12,5)AS dur2,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from BreakDetails  b , mst_employee e ,temp_empid t,mst_department dept,mst_designation des, mst_company c,mst_branch b1 where e.empid=b.empid   and t.empid=e.empid and e.deptid=dept.deptid and e.desigid=des.desigid and e.companyid=c.companyid and e.branchid=b1.branchid and convert(datetime,convert(char(10),dateoffice,101),101) BETWEEN convert(datetime,'" + SqlSafe(Session["rptfrdt"].ToString()) + "',101)  AND convert(datetime,'" + SqlSafe(Session["rpttodt"].ToString()) + "',101) ORDER BY  dateoffice");


                // Binds under the same dataset name as the daily lunch block, with a monthly
                // layout that shows the fromDate and todate columns of the range.
                ReportDataSource datasource = new ReportDataSource("NewBreakWiseReportDataSet", dtM);
                ReportViewer1.LocalReport.ReportPath = "report_swedish/monthlyNewBreakWiseReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();




            }



            if (Session["ReportName"] == "Dailymanualpunch")
            {


                // The daily manual punch report calls the monthly method with rptfrdt as both
                // bounds and reuses MonthlyManualPunchReport.rdlc, so a single day is shown in the
                // monthly layout.
                DataTable DTDesig = BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());

                ReportDataSource datasource = new ReportDataSource("MonthlyManualPunchDs", DTDesig);
                ReportViewer1.LocalReport.ReportPath = "report_swedish/MonthlyManualPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();


            }

            if (Session["ReportName"] == "DailyManualrawData")
            {

                // Select_DailyMachinePunch also takes a range, and both bounds here are rptfrdt.
                DataTable DTDesig = BusinessObject.Select_DailyMachinePunch(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(DTDesig);
                ReportDataSource datasource = new ReportDataSource("DailyMachinePunchDs", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "report/ReportDailyMachinePunch.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();


            }
            if (Session["ReportName"] == "DailyMissPunch")
            {

                // The missing punch method receives only rptfrdt; the monthly version further down
                // takes a range.
                DataTable DTDesig = BusinessObject.Select_DailyMissPunch(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(DTDesig);
                ReportDataSource datasource = new ReportDataSource("DailyMissingPunchDs", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "report_swedish/DailyMissingPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlymainperformencenewfile")
            {

                // The plain and Single variants call different BusinessObject methods with the
                // same range but bind under the same dataset name, so both layouts declare that
                // name.
                DataTable DTDesig = BusinessObject.Select_monthlysubAttendenceReportPrintBravonia(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource datasource = new ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", DTDesig);
                ReportViewer1.LocalReport.ReportPath = "report_swedish/Select_MonthlySubPerformanceReport_BravoniaNN.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();


            }

            if (Session["ReportName"] == "MonthlymainperformencenewfileSingle")
            {

                DataTable DTDesig = BusinessObject.Select_monthlysubAttendenceReportPrintBravoniaSingle(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource datasource = new ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", DTDesig);
                ReportViewer1.LocalReport.ReportPath = "report_swedish/Select_MonthlySubPerformanceReport_BravoniaNNSingle.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();


            }

            if (Session["ReportName"] == "Monthlymainattendence")
            {

                string toDt, frmDt;
                // frmDt rearranges a yyyy-mm-dd value into mm/dd/yyyy: characters 5–6 are the
                // month, 8–9 the day and 0–3 the year, so "2024-12-15" becomes "12/15/2024". That
                // is the form style 101 reads in the BETWEEN below. The pieces are only
                // quote-escaped by SqlSafe where they are spliced in, and input shorter than 10
                // characters makes Substring throw.
                frmDt = Session["rptfrdt"].ToString().Substring(5, 2) + "/" + Session["rptfrdt"].ToString().Substring(8, 2) + "/" + Session["rptfrdt"].ToString().Substring(0, 4);
                toDt = frmDt = Session["rptfrdt"].ToString().Substring(5, 2) + "/" + Session["rptfrdt"].ToString().Substring(8, 2) + "/" + Session["rptfrdt"].ToString().Substring(0, 4);
                // toDt takes its final value here from rpttodt, so "2025-01-15" becomes
                // "01/15/2025".
                toDt = Session["rpttodt"].ToString().Substring(5, 2) + "/" + Session["rpttodt"].ToString().Substring(8, 2) + "/" + Session["rpttodt"].ToString().Substring(0, 4);

                string connectionString = System.Web.HttpContext.Current.Session["con"].ToString();

                // temp1 and temp2 carry frmDt and toDt into every row for display. temp3 is the
                // first three letters of the weekday name, which follow the language setting of
                // the SQL session. Rows are ordered by employee id, then office date.
                string Query1;
                // The year filter spans the first four characters of rptfrdt and rpttodt, forced
                // to digits. With "2024-12-15" to "2025-01-15" it keeps 2024 and 2025. TotalEmp
                // repeats the Temp_EmpId row count on every row.
                Query1 = "SELECT   me.EmpCode   AS PayCode,me.Empname, dept.Dept_name, ta.presentvalue,Ta.OTDuration as OverTime, ta.absentvalue,ta.leaveValue as Leave,Ta.SHIFTATTENDED AS Shift,ta.HoursWorked as Hours_Worked,Holiday_Value as Holiday, Wo_Value as WO,Right(CONVERT(VARCHAR(20),Ta.SHIFTSTARTTIME,100),7) AS [ShiftStartTime],  Ta.IN1 AS [InTime], Ta.OUT2 AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],BSalary,Ta.STATUS AS Status,  dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival],Ta.LATEARRIVAL as [Clatearrival], dbo.convertTime(Ta.OTDURATION) AS [OTDuration1],ta.otduration as [cotduration],Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival],Ta.EARLYARRIVAL  as [earlyarrival1],dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], ta.earlydeparture as [cearlydeparture],dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLunchHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],  ta.dateoffice  as PerformanceDate, Ta.LEAVECODE as Leave1 , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,dbo.convertTime(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME)) as BreakTime,dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, Ta.LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL ,ta.LEAVEVALUE as Cleave,ta.ABSENTVALUE as CAbsent,ta.presentvalue as Cpresent,(select count(*) from  Temp_EmpId) as TotalEmp , Day(dateoffice) as Days,isnull(Right(CONVERT(VARCHAR(5),Ta.IN1,108),7),'') AS [InTime1] , Ta.OUT2 AS OutTime1,Branch_Name ,c.CompanyNAme,c.address as CompanyAddress,convert(char(10),'" + SqlSafe(frmDt) + "',103) as temp1,convert(char(10),'" + SqlSafe(toDt) + "',103) as temp2,left(DATENAME(dw,dateoffice),3)  as temp3,'t1' as temp4,'t1' as temp5,'t1' as temp6 FROM dbo.Tran_Attendance AS Ta , dbo.Mst_Employee AS me, dbo.Mst_Department DEPT,Temp_EmpId as e, Mst_Branch as  b,Mst_Company as c WHERE me.empid =ta.empid and  me.empid =e.empid and me.deptid =dept.deptid and  convert(datetime,convert(varchar,ta.dateoffice,101),101) between convert(datetime,'" + SqlSafe(frmDt) + "',101) and  convert(datetime,'" + SqlSafe(toDt) + "',101)  And  me.Branchid=b.branchID And me.CompanyId=c.CompanyID  and  year(dateoffice) between " + SafeNumber(Session["rptfrdt"].ToString().Substring(0, 4)) + " and " + SafeNumber(Session["rpttodt"].ToString().Substring(0, 4)) + " order By me.empid,ta.dateoffice  ";

                DataTable DTDesig = Database.ExecuteTextDataTable(connectionString, Query1);

                // Binds as MonthlyPerformanceReportDataSet, like the performance blocks below, but
                // against the attendance layout and this query's columns.
                ReportDataSource datasource = new ReportDataSource("MonthlyPerformanceReportDataSet", DTDesig);

                ReportViewer1.LocalReport.ReportPath = "report_swedish/MonthlyAttendanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);

            }



            if (Session["ReportName"] == "Monthlymainperformence")
            {

                // Monthlymainperformence, RdVerticalPerformance, Monthlyform25,
                // Monthlymainovertimesummary and MonthlyStatement all load the same
                // Select_monthlysubAttendenceReportPrint rows for the range from rptfrdt to
                // rpttodt. Only the layout file changes, plus the dataset name for
                // MonthlyStatement, so a column change in that method affects all five layouts.
                DataTable DTDesig = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource datasource = new ReportDataSource("MonthlyPerformanceReportDataSet", DTDesig);

                ReportViewer1.LocalReport.ReportPath = "report_swedish/MonthlyPerformanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();


            }




            if (Session["ReportName"] == "RdVerticalPerformance")
            {

                DataTable DTDesig = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource datasource = new ReportDataSource("MonthlyPerformanceReportDataSet", DTDesig);

                ReportViewer1.LocalReport.ReportPath = "report/VerticalMonthlyPerformanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();


            }
            if (Session["ReportName"] == "Monthlyform25")
            {

                DataTable DTDesig = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource datasource = new ReportDataSource("MonthlyPerformanceReportDataSet", DTDesig);

                ReportViewer1.LocalReport.ReportPath = "report/Form25.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();


            }


            if (Session["ReportName"] == "Monthlymainovertimesummary")
            {

                DataTable DTDesig = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource datasource = new ReportDataSource("MonthlyPerformanceReportDataSet", DTDesig);
                ReportViewer1.LocalReport.ReportPath = "report_swedish/MonthlyPerformanceotReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();


            }

            if (Session["ReportName"] == "E-StatffWorkingDurationreport")
            {

                // The two staff working-duration reports share one method and one layout file.
                // They differ only in the third argument, "2" here and "1" for the W- key below.
                DataTable DTDesig = BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(),"2");

                ReportDataSource datasource = new ReportDataSource("ReportSubMonthlyperformenceDataSet", DTDesig);

                ReportViewer1.LocalReport.ReportPath = "report/Report_exe_Staff_monthlyperformence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();


            }

            if (Session["ReportName"] == "W-StatffWorkingDurationreport")
            {

                DataTable DTDesig = BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(),"1");

                ReportDataSource datasource = new ReportDataSource("ReportSubMonthlyperformenceDataSet", DTDesig);
                ReportViewer1.LocalReport.ReportPath = "report/Report_exe_Staff_monthlyperformence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();


            }



            if (Session["ReportName"] == "monthlymainpresentreport")
            {

                DataTable DTDesig = BusinessObject.Select_MonthlyPersentReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                // The table is renamed "ss" before binding. The viewer matches data by the name
                // given to ReportDataSource, not by TableName.
                DTDesig.TableName = "ss";
                ReportDataSource datasource = new ReportDataSource("MonthlyPerformanceReportDataSet", DTDesig);

                ReportViewer1.LocalReport.ReportPath = "report_swedish/ReportMonthlyPresent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "monthlymainabsentreport")
            {

                DataTable DTDesig = BusinessObject.Select_MonthlyAbsentReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                DTDesig.TableName = "ss";
                ReportDataSource datasource = new ReportDataSource("MonthlyPerformanceReportDataSet", DTDesig);

                ReportViewer1.LocalReport.ReportPath = "report_swedish/ReportMonthlyAbsent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);

                ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "Monthlymainearlydeparture")
            {

                // The early-departure and late-arrival monthly reports each use their own
                // BusinessObject method with the range from rptfrdt to rpttodt and their own
                // dataset names.
                DataTable DTDesig = BusinessObject.Select_MonthlyEarlydeparture(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource datasource = new ReportDataSource("ReportsubmonthlyearlydepartureDataSet", DTDesig);

                ReportViewer1.LocalReport.ReportPath = "report_swedish/Reportsubmonthlyearlydeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);

                ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "monthlymainlatearrival")
            {

                DataTable DTDesig = BusinessObject.Select_latearrival(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource datasource = new ReportDataSource("ReportsubmonthlylatearrivalDataSet", DTDesig);

                ReportViewer1.LocalReport.ReportPath = "report_swedish/Reportsubmonthlylatearrival.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();



            }

            if (Session["ReportName"] == "OptEmpwiseinExcel")
            {

                string frmdt, todt;
                // Both bounds come from rptfrdt with every slash removed, so "2024/03/05" gives
                // "20240305" for both, and the range covers one day. The query writes the office
                // date as yyyymmdd text (style 112). BETWEEN on such fixed-width digit strings
                // follows calendar order, so rptfrdt must be in year, month, day order.
                frmdt = Session["rptfrdt"].ToString().Replace("/", ""); ;
                todt = Session["rptfrdt"].ToString().Replace("/", "");
                string cnm =HttpContext.Current.Session["con"].ToString();

                // Status shows Present only for code 'P'; every other code, and NULL, shows
                // Absent. Time columns go through dbo.convertTime, and the quoted aliases become
                // the spreadsheet headers.
                DataTable dtM = Database.ExecuteTextDataTable(cnm, "SELECT   convert(varchar,ta.dateoffice,103) as Date, me.EmpCode AS 'Employee Code',  me.EmpName AS 'Employee Name',dept_name as Department ,convert(char(3),Ta.SHIFTATTENDED) AS Shift,  Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime],dbo.convertTime(Ta.HOURSWORKED) AS Duration,dbo.convertTime(Ta.LATEARRIVAL) AS 'Late By', dbo.convertTime(Ta.EARLYDEPARTURE) as 'Early By',CASE WHEN ta.Status='P' THEN 'Present' ELSE 'Absent' END  as Status ,dbo.convertTime(Ta.OTDURATION) AS Overtime FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e  where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between '" + SqlSafe(frmdt) + "' and '" + SqlSafe(todt) + "' ");
                DataSet ds1 = new DataSet();
                // A file is sent only when rows exist. With none, nothing is written here,
                // Response.End is not reached, and the page renders with no report path set on the
                // viewer.
                if (dtM.Rows.Count > 0)
                {
                    string qry = "EmployeeLIst.xls";
                    StringWriter stw = new StringWriter();
                    HtmlTextWriter htextw = new HtmlTextWriter(stw);
                    DataGrid dg = new DataGrid();
                    dg.DataSource = dtM;
                    dg.DataBind();
                    dg.RenderControl(htextw);
                    // The rendered table is sent as EmployeeLIst.xls. Response.End then throws
                    // ThreadAbortException to stop the request, so the page markup does not follow
                    // the table.
                    Response.ContentType = "application/vnd.ms-excel";
                    Response.AppendHeader("Content-Disposition", "attachment; filename=" + qry);
                    this.EnableViewState = false;
                    Response.Write(stw.ToString());                    
                    Response.End();                    
                }

            }

            if (Session["ReportName"] == "DailyEmpDateWiseSummary")
            {
                string frmdt, todt;
                // Uses the same slash stripping and yyyymmdd text comparison as the export above,
                // with both bounds taken from rptfrdt.
                frmdt = Session["rptfrdt"].ToString().Replace("/", ""); ;
                todt = Session["rptfrdt"].ToString().Replace("/", "");
                string cnm = HttpContext.Current.Session["con"].ToString();

                // Several columns carry other data under the names the layout reads: Leave holds
                // companyId, BreakTime holds the company name and LUNCHEARLYDEPARTURE holds the
                // branch name. The first OTDuration column replaces NULL with 0.
                DataTable dtM =  Database.ExecuteTextDataTable(cnm, "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime],   Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],   Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture],   dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],isnull(Ta.OTDURATION,0) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],    Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate,  me.companyId as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as BreakTime,  dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL,  ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED  FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e  where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between '" + SqlSafe(frmdt) + "' and '" + SqlSafe(todt) + "' ");



                DataSet ds = new DataSet();
                ds.Tables.Add(dtM);
                // Binds under ReportDailyperfomenceDs1, the name the Dailyperfomence block also
                // uses, with the MonthlyDateWiseSummary layout.
                ReportDataSource datasource = new ReportDataSource("ReportDailyperfomenceDs1", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/MonthlyDateWiseSummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "MonthlyOvertimeReport")
            {

                DataTable DTDesig = BusinessObject.Select_monthlyovertimeReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource datasource = new ReportDataSource("MonthlyOvertimeDataSet", DTDesig);

                ReportViewer1.LocalReport.ReportPath = "report/MonthlyOvertimeReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();


            }
            if (Session["ReportName"] == "MonthlyMissPunch")
            {

                DataTable DTDesig = BusinessObject.Select_MonthlyMissPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource datasource = new ReportDataSource("MonthyMissPunchDs", DTDesig);

                ReportViewer1.LocalReport.ReportPath = "report_swedish/MonthyMissPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();


            }
            if (Session["ReportName"] == "MonthlyManualPunch")
            {

                DataTable DTDesig = BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource datasource = new ReportDataSource("MonthlyManualPunchDs", DTDesig);
                ReportViewer1.LocalReport.ReportPath = "report_swedish/MonthlyManualPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();


            }
            if (Session["ReportName"] == "MonthlyMachinePunch")
            {

                string cnm = HttpContext.Current.Session["con"].ToString();

                // Raw punches are linked to employees by card number and kept only for employees
                // whose id is in Temp_EmpId. The punch time is compared as a style 101 date
                // between rptfrdt and rpttodt, and rows are ordered by punch time. P_Day holds the
                // hh:mi time of the punch.
                DataTable dtM = Database.ExecuteTextDataTable(cnm, "Select ta.Tran_MachineRawPunchId,b.EmpName,b.CardNo,convert(varchar,ta.punchdatetime,103) as [PunchDate],convert(varchar(5),ta.punchdatetime,108)  as P_Day ,  ta.isManual,b.EmpCode as Paycode,ta.MachineNo  From Tran_MachineRawPunch ta ,Mst_Employee b where  b.empid in(select empid from Temp_EmpId) and  b.cardno=ta.cardno  and convert(datetime,convert(varchar,ta.punchdatetime,101),101)  between convert(datetime,'" + SqlSafe(Session["rptfrdt"].ToString()) + "',101)   and convert(datetime,'" + SqlSafe(Session["rpttodt"].ToString()) + "',101)   Order By  ta.punchdatetime  ");


                ReportDataSource datasource = new ReportDataSource("MonthlyMachinePunchDs", dtM);

                ReportViewer1.LocalReport.ReportPath = "report_swedish/MonthlyMachinePunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();


            }
            if (Session["ReportName"] == "Select_LeaveDetail")
            {

                // Select_LeaveDetail receives rptfrdt as both bounds for this one-day report.
                // RdMonthlyLeaveDetails below passes the range from rptfrdt to rpttodt to the same
                // method.
                DataTable DTDesig = BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());

                ReportDataSource datasource = new ReportDataSource("Select_LeaveDetailReportDataSet", DTDesig);

                ReportViewer1.LocalReport.ReportPath = "Report/Select_LeaveDetailReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);

                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "RdMonthlyLeaveDetails")
            {


                DataTable DTDesig = BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource datasource = new ReportDataSource("Select_LeaveDetailReportDataSet", DTDesig);

                ReportViewer1.LocalReport.ReportPath = "report_swedish/Monthly_LeaveDetailReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();


            }
            if (Session["ReportName"] == "YearlyAbsent")
            {
                // The yearly absent and present reports pass the Year session value as text,
                // unconverted.
                DataTable DTDesig = BusinessObject.Select_YearlyAbsentReport(Session["Year"].ToString());

                ReportDataSource datasource = new ReportDataSource("YearlyAbsentDataSet", DTDesig);
                ReportViewer1.LocalReport.ReportPath = "Report/YearlyAbsentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "Select_YearlyLeaveBal")
            {

                // Convert.ToInt32 turns "2024" into 2024. Text such as "2024a" throws
                // FormatException, and a value past the Int32 range throws OverflowException.
                DataTable DTDesig = BusinessObject.Select_YearlyLeaveBal(Convert.ToInt32(Session["Year"].ToString()));

                ReportDataSource datasource = new ReportDataSource("YearlyLeave_BalReportDataSet", DTDesig);
                ReportViewer1.LocalReport.ReportPath = "Report/YearlyLeave_BalReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();


            }

            if (Session["ReportName"] == "YearlyPresent")
            {
                DataTable DTDesig = BusinessObject.Select_YearlyPresentReport(Session["Year"].ToString());

                ReportDataSource datasource = new ReportDataSource("YearlyPresentDataSet", DTDesig);
                ReportViewer1.LocalReport.ReportPath = "Report/YearlyPresentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();

            }


            if (Session["ReportName"] == "MonthlyStatement")
            {


                DataTable DTDesig = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource datasource = new ReportDataSource("SalaryReportDataSet", DTDesig);
                ReportViewer1.LocalReport.ReportPath = "Report/SalaryReport.rdlc";

                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();




            }

            if (Session["ReportName"] == "RdEsi")
            {
                // For the salary reports, rptfrdt and rpttodt hold whole numbers rather than
                // dates, so text such as "03/2024" throws FormatException here. RdEsi, Overtime,
                // RdPfStatement, RdMonthlyStatement, RdMonthlyStatement1, Rdpayslip and RdpayslipV
                // all load the same SelectTran_PaidSalaryDetailPrint rows. They differ only in the
                // dataset name and the layout file.
                DataTable DTDesig = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource datasource = new ReportDataSource("SalaryMonthlyStatementDataSet", DTDesig);
                ReportViewer1.LocalReport.ReportPath = "Report/ESIReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Overtime")
            {
                DataTable DTDesig = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource datasource = new ReportDataSource("SalaryMonthlyStatementDataSet", DTDesig);
                ReportViewer1.LocalReport.ReportPath = "Report/OtSalaryReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdPfStatement")
            {
                DataTable DTDesig = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource datasource = new ReportDataSource("SalaryMonthlyStatementDataSet", DTDesig);
                ReportViewer1.LocalReport.ReportPath = "Report/PfStatementReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "RdMonthlyStatement")
            {
                // RdMonthlyStatement and the two payslip reports read layouts from
                // SalaryReports_Swedish, and RdMonthlyStatement1 reads from SalaryReports. All
                // four bind as MonthlySalaryStatementsDataSet.
                DataTable DTDesig = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource datasource = new ReportDataSource("MonthlySalaryStatementsDataSet", DTDesig);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports_Swedish/MonthlySalaryStatements.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }


            if (Session["ReportName"] == "RdMonthlyStatement1")
            {
                DataTable DTDesig = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource datasource = new ReportDataSource("MonthlySalaryStatementsDataSet", DTDesig);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports/MonthlySalaryStatements1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "Rdpayslip")
            {
                DataTable DTDesig = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource datasource = new ReportDataSource("MonthlySalaryStatementsDataSet", DTDesig);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports_Swedish/Monthly_PaySlip.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdpayslipV")
            {
                DataTable DTDesig = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource datasource = new ReportDataSource("MonthlySalaryStatementsDataSet", DTDesig);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports_Swedish/Monthly_PaySlipV.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();
            }

            
            if (Session["ReportName"] == "RDTdsDetailsReport")
            {


                // The TDS report takes its range from FYear and TYear, converted to Int32, instead
                // of from the date keys.
                DataTable DTDesig = BusinessObject.Select_TDSReport_Print(Convert.ToInt32(Session["FYear"].ToString()), Convert.ToInt32(Session["TYear"].ToString()));

                ReportDataSource datasource = new ReportDataSource("TdsDetailsReportDataSet", DTDesig);

                ReportViewer1.LocalReport.ReportPath = "SalaryReports/TdsDetailsReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();


            }

            if (Session["ReportName"] == "OptLeaveTran")
            {
                // The lower year bound reads Session["year"]. ASP.NET session keys are not
                // case-sensitive, so this is the same entry as the Session["Year"] used by the
                // yearly reports. The upper bound is characters 6–9 of rpttodt, the year in
                // dd/mm/yyyy, so "31/03/2025" gives 2025. Either bound becomes 0 when it is not
                // all digits.
                string cnm =HttpContext.Current.Session["con"].ToString();

                // The leave type code and the leave value are joined into one column, for example
                // "CL / 1.0". The employee code is returned under the name DeptId. Rows are
                // filtered by both the years and a style 103 date range.
                DataTable dtM = Database.ExecuteTextDataTable(cnm, "Select Convert(char(10),T.dateOffice,103) as DateOffice, E.Empcode as DeptId,E.EmpName,D.Dept_Name,L.LTypeCode + ' / '+ CONVERT(varchar(10), t.LeaveValue) as LTypeCode ,l.LTypeName,    C.CompanyName,B.Branch_Name   from Tran_Attendance T,Mst_Employee E,Mst_LeaveType L,Mst_Department D,Mst_Company C,Mst_Branch B,Temp_EmpId T1    WHere T.EmpId=E.EmpId and T.LeaveCode=l.LTypeCode   ANd E.DeptId=D.DeptId and    C.companyId=E.CompanyId and b.BranchId=E.BranchId  and T.EmpId=T1.EmpId      and year(t.dateoffice) between " + SafeNumber(Session["year"].ToString()) + " and " + SafeNumber(Session["rpttodt"].ToString().Substring(6, 4)) + "   and convert(datetime,Convert(char(10),T.dateOffice,103),103)  Between  convert(datetime,'" + SqlSafe(Session["rptfrdt"].ToString()) + "',103) and  convert(datetime,'" + SqlSafe(Session["rpttodt"].ToString()) + "',103)  ");


                // The style 103 comparison means rptfrdt and rpttodt are dd/mm/yyyy text here,
                // which matches taking the year from characters 6–9.
                ReportDataSource datasource = new ReportDataSource("Monthly_Leave_TransactionDataSet", dtM);
                ReportViewer1.LocalReport.ReportPath = "report_swedish/Monthly_Leave_Transaction.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();




            }

            if (Session["ReportName"] == "YearlyLeaveBalance")
            {
                // The leave year is the first four characters of rptfrdt, so "2024-01-01" gives
                // 2024. A prefix that is not all digits, such as "01/0", becomes "0", and the
                // query then looks for YearNo 0.
                string leaveyear = SafeNumber(Session["rptfrdt"].ToString().Substring(0, 4));
                // Consume sums LeaveValue over the attendance rows of the same employee, leave
                // code and calendar year, and ISNULL turns an empty sum into 0. Balance repeats
                // that sum and subtracts it from Opening: with Opening 12 and leaves of 1 and 2.5
                // days, Consume is 3.5 and Balance 8.5. The test m.LTypeCode<>'' drops openings
                // with a blank code, and NULL codes as well. Only employees in temp_empid are
                // listed.
                string Query1 = "Select Distinct  Emp.EmpCode ,emp.CardNo,emp.EmpName  ,m.Opening,(select isnull(sum(LeaveValue),0) as TotalConsume from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=" + leaveyear + ") as Consume,m.Opening-(select isnull(sum(LeaveValue),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=" + leaveyear + ") as Balance, m.LTypeCode as Leave ,b.Branch_Name,c.CompanyName,d.Dept_Name ,desig.Desig_Name, 'temp1' as temp1,'Temp2' as temp2 ,'Temp3' as temp3,'temp4' as temp4 from  Mst_LeaveOpening m  ,Mst_Employee Emp,Mst_Branch b,Mst_company c, Mst_Department d ,Mst_Designation desig, temp_empid tt  where  YearNo=" + leaveyear + "  ANd m.LTypeCode<>'' and  Emp.BranchId=b.BranchId and emp.companyid=c.companyid and emp.DeptId=d.DeptId  and emp.DesigId=desig.desigid  And m.empid=emp.EmpId   and m.empid=tt.empid ";



                DataTable DTDesig = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), Query1);

                ReportDataSource datasource = new ReportDataSource("YearlyLeaveBalanceReportDataSet", DTDesig);
                ReportViewer1.LocalReport.ReportPath = "report_swedish/YearlyLeaveBalanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();



            }

            if (Session["ReportName"] == "DailyRdPerformancewithLeave")
            {


                // The daily performance-with-leave report calls MonthlyPerformanceWithLeaveReport
                // with the range from rptfrdt to rpttodt and binds the rows to a daily layout.
                DataTable DTDesig = BusinessObject.MonthlyPerformanceWithLeaveReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource datasource = new ReportDataSource("MonthlyPerformanceLeaveReportDataSet", DTDesig);

                ReportViewer1.LocalReport.ReportPath = "report_swedish/DailyPerformanceLeaveReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();


            }

            if (Session["ReportName"] == "MonthlyBreakwisePerformance")
            {

                string cnm = HttpContext.Current.Session["con"].ToString();

                // Select_BreakReport_Print is run by name with two quoted arguments, rptfrdt and
                // rpttodt. BreakwisePerformance below passes rptfrdt twice for a single day and
                // uses the daily layout.
                DataTable dtM = Database.ExecuteTextDataTable(cnm, " Select_BreakReport_Print   '" + SqlSafe(Session["rptfrdt"].ToString()) + "','" + SqlSafe(Session["rpttodt"].ToString()) + "'");
                DataSet Ds1 = new DataSet();
                Ds1.Tables.Add(dtM);
                ReportDataSource datasource = new ReportDataSource("BreaksReportDataSet", Ds1.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "report/BreaksReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "BreakwisePerformance")
            {

                string cnm = HttpContext.Current.Session["con"].ToString();

                DataTable dtM = Database.ExecuteTextDataTable(cnm, " Select_BreakReport_Print   '" + SqlSafe(Session["rptfrdt"].ToString()) + "','" + SqlSafe(Session["rptfrdt"].ToString()) + "'");
                DataSet Ds1 = new DataSet();
                Ds1.Tables.Add(dtM);
                ReportDataSource datasource = new ReportDataSource("BreaksReportDataSet", Ds1.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "report/DailyBreaksReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.LocalReport.Refresh();

            }


            if (Session["ReportName"] == "rdDistance")
            {


                // GPS rows are linked to employees by card number and matched for a single day as
                // style 112 text (yyyymmdd) on Punchdatetime1.
                DataTable DTDesignation = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112)='" + SqlSafe(Session["rptfrdt"].ToString()) + "'  order by G.cardno");

                DataSet Dset = new DataSet();
                Dset.Tables.Add(DTDesignation);
                ReportDataSource datasource = new ReportDataSource("GpsDataSet", Dset.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSRouting.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "RdWorkinghrs")
            {


                // Uses the same rows and filter as rdDistance, but t1 is the hh:mi time of
                // Punchdatetime1 and t2 the hh:mi:ss time of Punchdatetime2. For example,
                // Punchdatetime1 09:15:40 gives t1 "09:15", and Punchdatetime2 17:02:05 gives t2
                // "17:02:05".
                DataTable DTDesignation = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112)='" + SqlSafe(Session["rptfrdt"].ToString()) + "'  order by G.cardno");

                DataSet Dset = new DataSet();
                Dset.Tables.Add(DTDesignation);
                ReportDataSource datasource = new ReportDataSource("GpsDataSet", Dset.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSDurationReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }


            if (Session["ReportName"] == "RdOtherReport")
            {


                // Only manual punches that carry ImageData are listed. The range compares yyyymmdd
                // text (style 112), so rptfrdt and rpttodt must look like "20240301" and
                // "20240331". t1 joins the dd/mm/yyyy date and the hh:mi time with a space, and t4
                // is the hh:mi:ss time padded to ten characters by char(10).
                DataTable DtPhoto = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName , convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2,'t3' as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID  And ImageData is not null  And Convert(char(10),Punchdatetime,112)  between '" + SqlSafe(Session["rptfrdt"].ToString()) + "' and  '" + SqlSafe(Session["rpttodt"].ToString()) + "' order by G.Punchdatetime,  G.cardno");

                DataSet Dset = new DataSet();
                Dset.Tables.Add(DtPhoto);
                ReportDataSource datasource = new ReportDataSource("GpsPhotoReportDataSet", Dset.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport_swedish/GpsPhotoReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();

            }


            if (Session["ReportName"] == "rdmonthlyDistance")
            {


                // Unlike the daily GPS queries, this one has no temp_empid join, so rows are not
                // limited to the employees in that table. The range compares yyyymmdd text, and
                // rows are ordered by Punchdatetime1, then card number.
                DataTable DTDesignation = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112) between  '" + SqlSafe(Session["rptfrdt"].ToString()) + "'  and '" + SqlSafe(Session["rpttodt"].ToString()) + "'  order by Punchdatetime1,G.cardno");

                DataSet Dset = new DataSet();
                Dset.Tables.Add(DTDesignation);
                ReportDataSource datasource = new ReportDataSource("GpsDataSet", Dset.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSRoutingmonthly.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "RdmonthlyWorkinghrs")
            {


                // Monthly form of RdWorkinghrs. The range is compared as style 101 dates, so the
                // session dates here are mm/dd/yyyy rather than the yyyymmdd text the other GPS
                // blocks use. There is no temp_empid join.
                DataTable DTDesignation = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And convert(datetime,Convert(char(10),Punchdatetime1,101),101) between convert(datetime,'" + SqlSafe(Session["rptfrdt"].ToString()) + "',101) and convert(datetime,'" + SqlSafe(Session["rpttodt"].ToString()) + "',101)  order by Punchdatetime1,G.cardno");

                DataSet Dset = new DataSet();
                Dset.Tables.Add(DTDesignation);
                ReportDataSource datasource = new ReportDataSource("GpsDataSet", Dset.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSDurationMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }


            if (Session["ReportName"] == "RdmonthlyOtherReport")
            {


                // Monthly photo report with the same columns as RdOtherReport, a style 101 date
                // range and no temp_empid join. Its layout comes from Gpsreport, while the daily
                // one comes from Gpsreport_swedish.
                DataTable DtPhoto = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2,'t3' as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID  And ImageData is not null  And convert(datetime,Convert(char(10),Punchdatetime,101),101) between convert(datetime,'" + SqlSafe(Session["rptfrdt"].ToString()) + "',101) and convert(datetime,'" + SqlSafe(Session["rpttodt"].ToString()) + "',101)  order by Punchdatetime,G.cardno");

                DataSet Dset = new DataSet();
                Dset.Tables.Add(DtPhoto);
                ReportDataSource datasource = new ReportDataSource("GpsPhotoReportDataSet", Dset.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GpsPhotoMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(datasource);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();

            }
        }
    }

    /// <summary>
    /// Leaves the viewer and goes to welcome.aspx.
    /// </summary>
    protected void cmdcancel_Click(object sender, EventArgs e)
    {

        Response.Redirect("welcome.aspx");


    }
    /// <summary>
    /// Returns to the page whose name is stored in Session["pagename"]. If that entry is missing,
    /// ToString throws NullReferenceException before any redirect happens.
    /// </summary>
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        Response.Redirect(Session["pagename"].ToString());

    }
    protected void Button1_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Doubles every single quote so that a value stays inside the '...' literal it is spliced
    /// into: "a'b" becomes "a''b". A null input is returned as null, which string concatenation
    /// then adds as empty text. Other characters pass unchanged, so the result only fits positions
    /// already enclosed in quotes.
    /// </summary>
    private static string SqlSafe(string value)
    {
        return value == null ? value : value.Replace("'", "''");
    }

    /// <summary>
    /// Accepts one or more whole numbers separated by commas, with optional spaces and an optional
    /// single quote on either side of each number, and returns the input unchanged, spaces
    /// included. "3, 7" and "'3','7'" pass; "3;7", "" and null give "0", so an IN list never ends
    /// up empty.
    /// </summary>
    private static string SafeIdList(string value)
    {
        return Regex.IsMatch(value ?? "", @"^\s*'?\d+'?(\s*,\s*'?\d+'?)*\s*$") ? value : "0";
    }

    /// <summary>
    /// Returns the input unchanged when it is digits with optional surrounding spaces, and "0"
    /// otherwise. " 2024" passes as it is, while "15/1", the first four characters of "15/12/2024",
    /// gives "0", as do "", null and any value with a minus sign.
    /// </summary>
    private static string SafeNumber(string value)
    {
        return Regex.IsMatch(value ?? "", @"^\s*\d+\s*$") ? value : "0";
    }
}
