using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.UI.DataVisualization.Charting;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Principal;
using System.IO;
using System.Management;
using AjaxControlToolkit;
using Microsoft.Reporting.WebForms;
using System.Data.SqlClient;
using TelreVo;
public partial class Arabic_ReportViewer : System.Web.UI.Page
{
    string comp_name;
    string comp_address;
    string comp_phone;
    /// <summary>
    /// Runs on every request but builds a report only on the first GET. The whole method is one
    /// long dispatch in which each block compares Session["ReportName"] with a literal and, on a
    /// match, fills ReportViewer1. The blocks are plain if statements rather than else-if, so every
    /// comparison is evaluated on each load.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Title = "Report->:Report Viewer";
        // Disables client and proxy caching, so returning to the page through history requests it
        // again and reruns the session check and report query instead of showing a stored copy.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // Report selection happens only on the initial request. Postbacks, such as those from the
        // buttons below, skip every block, so the viewer works from what it was given on that
        // first load.
        if (!IsPostBack)
        {
            // A missing uid means there is no logged-in session. The user is sent back to
            // Default.aspx before any other session value such as con or rptfrdt is dereferenced,
            // since those ToString calls would otherwise throw NullReferenceException.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                // Leaves Page_Load right after the redirect so no report block is reached on this
                // request.
                return;
            }

            // Department master list. This and every block below is gated by == between the object
            // stored in Session["ReportName"] and a string literal.
            if (Session["ReportName"] == "Department")
            {
                DataTable dt;
                // Department rows come ready-made from the business layer with no parameters, so
                // the report lists whatever that method returns.
                dt = TelreVo.BusinessObject.SelectMst_DepartmentPrint();

                // The table is placed in a DataSet and read back as ds.Tables[0], which is the
                // same DataTable instance. Adding it here fails with ArgumentException if the
                // table already belongs to another DataSet.
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);

                // The first argument must equal the dataset name declared inside
                // DepartmentReport.rdlc. LocalReport binds data by that name, and a mismatch
                // surfaces as a missing-data-source error when the report renders.
                ReportDataSource rdsUsers = new ReportDataSource("DepartmentReport", ds.Tables[0]);


                // Relative path to the report definition, resolved by LocalReport against the web
                // application's folder.
                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/DepartmentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                // Visibility is set explicitly here and in the GPS blocks; the other blocks leave
                // the viewer's Visible value as it already is.
                ReportViewer1.Visible = true;
                // Refresh makes the viewer process the definition with the newly added data when
                // it next renders.
                ReportViewer1.LocalReport.Refresh();

            }

            // Designation master list, following the same pattern as the department block but
            // bound under the dataset name DesigReport.
            if (Session["ReportName"] == "Desgnation")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.SelectMst_DesignationPrint();

                DataSet ds = new DataSet();

                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("DesigReport", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/DesigReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }

            // Branch list limited to the branches this user may see. Session["Branch_per"] is
            // pasted straight into an SQL IN clause, so it must be a comma-separated list of
            // numeric ids such as 1,3,7.
            if (Session["ReportName"] == "Branch")
            {

                string bno;
                // Unlike the Employee block, this line assumes Branch_per is present; a null
                // session entry throws NullReferenceException here.
                bno = Session["Branch_per"].ToString();
                // An empty permission string becomes "0", so the SQL reads IN(0) rather than IN(),
                // which would be a syntax error.
                if (bno.Length <= 0)
                {
                    bno = "0";
                }

                DataTable dt;
                // Runs on the connection string kept in Session["con"] and sorts branches by name.
                // With bno equal to 1,3 the clause becomes BranchId in(1,3).
                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " SELECT [Branch_Name],[Address],[PhoneNo],[EmailId]  FROM dbo.Mst_Branch where BranchId in(" + bno + ") Order by [Branch_Name]  ");

                DataSet ds = new DataSet();
                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("DataSetBranch", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/ReportBranch.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }

            // Grade master list from the business layer, bound as DataSetGrade.
            if (Session["ReportName"] == "Grade")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.SelectMst_GradePrint();

                DataSet ds = new DataSet();
                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("DataSetGrade", ds.Tables[0]);


                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/ReportGrade.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }

            // Employment type master list, bound as DataSetEmploymentType.
            if (Session["ReportName"] == "EmploymentType")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.SelectMst_EmploymentTypePrint();

                DataSet ds = new DataSet();

                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("DataSetEmploymentType", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/ReportEmploymentType.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }

            // Shift master list, bound as DataSetShiftDetails.
            if (Session["ReportName"] == "ShiftDetail")
            {

                DataTable dt;
                dt = TelreVo.BusinessObject.SelectMst_ShiftPrint();

                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdsUsers = new ReportDataSource("DataSetShiftDetails", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/ReportShiftDetails.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }


            // Company list restricted by Session["Company_per"] and handled like the branch
            // filter: the text is spliced into IN(...), and an empty value falls back to "0".
            if (Session["ReportName"] == "Company")
            {
                string sCompanyId;
                sCompanyId = "";

                // ToString on a missing Company_per entry throws before the fallback can apply;
                // only an empty string reaches the "0" branch.
                if (Session["Company_per"].ToString().Length > 0)
                { sCompanyId = Session["Company_per"].ToString(); }
                else
                { sCompanyId = "0"; }

                DataTable dt;
                // Returns the company's descriptive and registration columns ordered by
                // CompanyName for the ids in sCompanyId, for example IN(2) when one company is
                // permitted.
                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " SELECT [CompanyName],[Description],[Address],[PhoneNo] ,[Vat_No],[Pf_No],[Tan_No],[Reg_No],[Esi_No],[Pan_No]  FROM dbo.Mst_Company  Where Companyid in(" + sCompanyId + ")  Order by [CompanyName] ");

                DataSet ds = new DataSet();
                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("CompanyReportDataset", ds.Tables[0]);


                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/CompanyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "Holiday")
            {

                DataTable dt;
                dt = TelreVo.BusinessObject.SelectMst_HolidayPrint();

                DataSet ds = new DataSet();

                ds.Tables.Add(dt);
                ReportDataSource rdsUsers = new ReportDataSource("DataSetHoliDays", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/ReportHoliDays.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }


            if (Session["ReportName"] == "LeaveType")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.SelectMst_LeaveTypePrint();

                DataSet ds = new DataSet();

                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("DataSetLeaveType", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/ReportLeaveType.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }

            // Employee master report filtered by the permitted branches.
            if (Session["ReportName"] == "Employee")
            {
                string branch;
                branch = "";

                // This block tolerates a missing Branch_per: it stores "0" back into the session,
                // so later reads of the key find a value, and uses "0" for this query.
                if (Session["Branch_per"] != null)
                {
                    branch = Session["Branch_per"].ToString();
                    // An empty list is also replaced by "0" to keep the IN clause well formed.
                    if (branch.Length == 0)
                    {
                        branch = "0";
                    }
                }
                else
                {
                    Session["Branch_per"] = "0";
                    branch = "0";
                }


                DataTable dt;
                // The comma joins act as inner joins across seven tables. An employee lacking a
                // matching company, department, designation, branch, office-time policy or shift
                // row is therefore left out of the report. Dates are rendered as char(10) with
                // style 103 (dd/mm/yyyy), and rows are sorted by EmpCode.
                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "   select a.PhoneNo as ShiftName ,empname,FatherName,EmpCode,CardNo,convert(char(10),DateofJoin,103) as DateofJoin,   convert(char(10),ShiftStartDate,103) as ShiftStartDate,  b.CompanyName,c.Dept_Name,d.Desig_Name,e.Branch_Name,f.OfficeTimePolicyName,  g.ShiftName,a.ShiftType,g.FirstOffDay,g.SecondOffDayType,g.SecondOffDay,g.SecondWeekOffDays  From dbo.mst_employee a,dbo.Mst_Company b,dbo.Mst_Department C,dbo.Mst_Designation d,dbo.Mst_Branch e,   dbo.Mst_EmpOfficeTime f,dbo.Mst_Shift g  where a.CompanyId=b.CompanyId and a.DeptId =c.DeptId and a.DesigId=d.DesigId  and a.branchid=e.BranchId and a.OTimePoliceId =f.OTimePoliceId and a.shiftid=g.ShiftId and a.branchid in(" + branch + ") order by EmpCode   ");

                DataSet ds = new DataSet();
                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("DataSetEmployeeReport", ds.Tables[0]);


                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/ReportEmployee.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }

            // Office time policy list from the business layer. It is bound as
            // DataSetOfficeTomePolicy, and that name must match the dataset inside
            // ReporOfficeTimePolicy.rdlc.
            if (Session["ReportName"] == "Emptimepolicy")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Selectmst_employeeTimePolicyPrint();

                DataSet ds = new DataSet();

                ds.Tables.Add(dt);
                ReportDataSource rdsUsers = new ReportDataSource("DataSetOfficeTomePolicy", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/ReporOfficeTimePolicy.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }
            // The daily reports from here on take a single day from Session["rptfrdt"]. The string
            // is passed through untouched, so its layout must be whatever the business method
            // expects.
            if (Session["ReportName"] == "Dailyperfomence")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_DailyPerformanceReportPrint(Session["rptfrdt"].ToString());

                DataSet ds = new DataSet();
                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("ReportDailyperfomenceDs1", ds.Tables[0]);


                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/ReportDailyperfomence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }
            // Daily attendance for the day in rptfrdt, delegated to the business layer.
            if (Session["ReportName"] == "DailyAttendence")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_DailyAttendenceReportPrint(Session["rptfrdt"].ToString());

                DataSet ds = new DataSet();

                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("DataSetDailyAttendence", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/ReportDailyAttendence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }
            // Night-shift report for one day, built from inline SQL.
            if (Session["ReportName"] == "NytShiftReportWithDate")
            {
                // Days are matched by comparing convert(varchar(10),dateoffice,103) as text with
                // @FromDate, so rptfrdt must be dd/mm/yyyy with two-digit day and month; a value
                // without leading zeros compares unequal. Times use style 108 cut to five
                // characters, giving hh:mi such as 22:15. temp1 to temp6 always hold the letter t.
                // Joining Temp_EmpId limits rows to the employees listed there, and DISTINCT
                // collapses identical rows.
                string str = "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,convert(char(10),IN1,103)as Datein,convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,103)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(varchar(10),t.dateoffice,103)=@FromDate order by e.empcode,e.cardno   ";

                DataTable dt;
                // The day is sent as a SqlParameter, so it arrives as a string and is compared as
                // text on the server.
                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));

                DataSet ds = new DataSet();

                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("DailyNytReportDataSet", ds.Tables[0]);


                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/DailyNytReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }

            // Night-shift report over the range from rptfrdt to rpttodt.
            if (Session["ReportName"] == "MNytShiftReportWithDate")
            {
                // dateoffice is cut to whole days by converting it to style 101 text and back to
                // datetime. It is then tested with BETWEEN against the session strings parsed as
                // mm/dd/yyyy, so both end days are included. Dates here use style 120 (yyyy-mm-dd)
                // instead of the daily report's 103.
                string str = "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,  convert(char(10),IN1,120)as Datein,convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,120)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,@FromDate,101)  And  convert(datetime,@ToDate,101) order by e.empcode,e.cardno   ";

                DataTable dt;
                // Both bounds travel as string parameters. A value SQL Server cannot read in style
                // 101 makes the query fail at the convert.
                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

                DataSet ds = new DataSet();

                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("DailyNytReportDataSet", ds.Tables[0]);


                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/MonthlyNytReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }

            // Range export of arrival and departure times that skips the viewer and sends an HTML
            // table the browser offers as an .xls file.
            if (Session["ReportName"] == "MNytShiftReportWithDate1")
            {
                // ROW_NUMBER() over EmpCode numbers the rows 1, 2, 3 for the S.N. column. Middle
                // Name and Last Name are always empty strings, and the daily hours come from
                // dbo.convertTime applied to HOURSWORKED. Column aliases containing spaces become
                // the spreadsheet headers.
                string str = "select  Distinct ROW_NUMBER() Over (Order by empcode) As [S.N.],e.empcode  'Emp ID',e.Empname as ' First Name' ,'' as 'Middle Name' ,'' as 'Last Name', convert(char(10),IN1,120) as 'Date Of Month',convert(char(5),IN1,108)as 'Arrival Time',convert(char(5),OUT2,108) as 'Departure Time',  dbo.convertTime(t.HOURSWORKED) AS 'Total working Hrs in a day' from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,@FromDate,101)  And  convert(datetime,@ToDate,101) order by e.empcode   ";



                DataTable dt;
                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

                DataSet ds = new DataSet();
                ds.Tables.Add(dt);

                // A DataGrid that is never added to the page is used only to turn the DataTable
                // into HTML table markup.
                System.Web.UI.WebControls.DataGrid dg = new System.Web.UI.WebControls.DataGrid();


                dg.DataSource = dt;
                dg.DataBind();

                // DateTime.Now.Date is turned into text by the server culture, which usually adds
                // a midnight time part. Only '/' is removed, so any other separators the culture
                // produces stay in the file name.
                string filename = "BooksList-" + DateTime.Now.Date + ".xls";
                filename = filename.Replace("/", "");
                // ClearContent discards anything already buffered, so the download starts with the
                // style block and the table. Buffering holds the output until the response ends.
                Response.ClearContent();
                Response.Buffer = true;
                // The attachment disposition plus the Excel MIME type make the browser save or
                // open the HTML, and Excel reads the table markup as a sheet.
                Response.AddHeader("content-disposition", "attachment; filename=" + filename);
                Response.ContentType = "application/vnd.ms-excel";
                // View state is switched off because no page markup follows the table in this
                // response.
                this.EnableViewState = false;

                // The grid renders into an in-memory StringWriter first, so the whole table is
                // complete before anything is written to the response.
                System.IO.StringWriter tw = new System.IO.StringWriter();
                System.Web.UI.HtmlTextWriter hw = new System.Web.UI.HtmlTextWriter(tw);
                // Bold headers must be set before RenderControl; later changes would not reach the
                // captured markup.
                dg.HeaderStyle.Font.Bold = true;
                dg.RenderControl(hw);
                // An inline style block precedes the table so Excel draws dotted cell borders and
                // centres the text.
                Response.Write("<style> TABLE { border:dotted 1px #999; } TD { border:dotted 1px #D5D5D5; text-align:center } </style>");
                Response.Write(tw.ToString());
                // Response.End throws ThreadAbortException to finish the request, so Page_Load
                // stops here. No later block runs, and the page's own markup is not appended to
                // the file.
                Response.End();
                dg = null;

            }

            // Daily present list. It calls Select_DailyAbsetismReportPrint1, the variant ending in
            // 1, while the absent report below uses the method without it.
            if (Session["ReportName"] == "DailyPresent")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_DailyAbsetismReportPrint1(Session["rptfrdt"].ToString());

                DataSet ds = new DataSet();

                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("DataSetDailyPresent", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/ReportDailyPresent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }
            // Daily absent list for the day in rptfrdt.
            if (Session["ReportName"] == "dailyAbsent")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_DailyAbsetismReportPrint(Session["rptfrdt"].ToString());

                DataSet ds = new DataSet();
                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("DailyAbsentReportDataSet", ds.Tables[0]);


                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/DailyAbsentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }
            // Daily punching detail for one day, read directly from Tran_Attendance.
            if (Session["ReportName"] == "DailyPunhingreport")
            {
                // Most time columns use CONVERT(VARCHAR(5),x,108), which keeps hh:mi of hh:mi:ss,
                // so 09:05:30 becomes 09:05; Right(...,7) then returns all five characters.
                // Company and branch names come from correlated subqueries, and the four manual
                // flags are joined with commas. timeloss subtracts the scheduled lunch length from
                // the actual one, so a 50 minute break against a 30 minute slot gives 20 minutes
                // before convertTime formats it. Days match by equality on style 101 text, so the
                // trimmed rptfrdt must be mm/dd/yyyy.
                DataTable dtgrid = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(), "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime], Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks], Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay], Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate, Ta.LEAVECODE as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as CompanyName,dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as Branch_Name, Ta.LUNCHLATEARRIVAL,ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED,des.Desig_name,Right(CONVERT(VARCHAR(5),Ta.punch1,108),7)    as temp1,Right(CONVERT(VARCHAR(5),Ta.punch2,108),7)    as temp2,Right(CONVERT(VARCHAR(5),Ta.punch3,108),7)    as temp3,Right(CONVERT(VARCHAR(5),Ta.punch4,108),7)    as temp4,Right(CONVERT(VARCHAR(5),Ta.Punch5,108),7) as punch5,Right(CONVERT(VARCHAR(5),Ta.Punch6,108),7) as punch6,Right(CONVERT(VARCHAR(5),Ta.Punch7,108),7) as punch7,Right(CONVERT(VARCHAR(5),Ta.Punch8,108),7) as punch8,Right(CONVERT(VARCHAR(5),Ta.Punch9,108),7) as punch9,Right(CONVERT(VARCHAR(5),Ta.Punch10,108),7) as punch10,Right(CONVERT(VARCHAR(5),Ta.Punch11,108),7) as punch11,Right(CONVERT(VARCHAR(5),Ta.Punch12,108),7) as punch12,Right(CONVERT(VARCHAR(5),Ta.Punch13,108),7) as punch13,Right(CONVERT(VARCHAR(5),Ta.Punch14,108),7) as punch14,Right(CONVERT(VARCHAR(5),Ta.Punch15,108),7) as punch15,Right(CONVERT(VARCHAR(5),Ta.Punch16,108),7) as punch16,Right(CONVERT(VARCHAR(5),Ta.Punch17,108),7) as punch17,Right(CONVERT(VARCHAR(5),Ta.Punch18,108),7) as punch18 FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,dbo.Mst_Designation des,dbo.Temp_EmpId e where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId and des.desigid=me.desigid and convert(varchar(10),ta.dateoffice,101)=@FromDate", new SqlParameter("@FromDate", Session["rptfrdt"].ToString().Trim()));
                DataSet ds = new DataSet();
                ds.Tables.Add(dtgrid);
                ReportDataSource rdsUsersgrid = new ReportDataSource("AllinOutDataSet2", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/AllInoutReportNew.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsersgrid);
                ReportViewer1.LocalReport.Refresh();
            }



            // Range variant of the punching query. It produces the same columns, filtered between
            // rptfrdt and rpttodt and sorted by dateoffice.
            if (Session["ReportName"] == "MonthlyPunhingreport")
            {
                //monthly Punching detail
                string fromdatemonthly = Session["rptfrdt"].ToString().Substring(3, 2) + "/" + Session["rptfrdt"].ToString().Substring(0, 2) + "/" + Session["rptfrdt"].ToString().Substring(6, 4);
                // This line and the one above swap the first two slash-separated fields by taking
                // characters 3–4, then 0–1, then 6–9, so ab/cd/efgh becomes cd/ab/efgh. A value
                // shorter than ten characters throws ArgumentOutOfRangeException.
                string todatemonthly = Session["rpttodt"].ToString().Substring(3, 2) + "/" + Session["rpttodt"].ToString().Substring(0, 2) + "/" + Session["rpttodt"].ToString().Substring(6, 4);
                // @ToDateMonthly and @FromDateMonthly are selected as constants into the OTAmount
                // and timeloss columns, so every row carries the converted period bounds there.
                // The filter itself cuts dateoffice to whole days and tests it between the raw
                // @FromDate and @ToDate, read as style 101 text.
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(), "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime], Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks], Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], @ToDateMonthly AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay], Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate, Ta.LEAVECODE as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as CompanyName,@FromDateMonthly as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as Branch_Name, Ta.LUNCHLATEARRIVAL,ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED,des.Desig_name,Right(CONVERT(VARCHAR(5),Ta.punch1,108),7)    as temp1,Right(CONVERT(VARCHAR(5),Ta.punch2,108),7)    as temp2,Right(CONVERT(VARCHAR(5),Ta.punch3,108),7)    as temp3,Right(CONVERT(VARCHAR(5),Ta.punch4,108),7)    as temp4,Right(CONVERT(VARCHAR(5),Ta.Punch5,108),7) as punch5,Right(CONVERT(VARCHAR(5),Ta.Punch6,108),7) as punch6,Right(CONVERT(VARCHAR(5),Ta.Punch7,108),7) as punch7,Right(CONVERT(VARCHAR(5),Ta.Punch8,108),7) as punch8,Right(CONVERT(VARCHAR(5),Ta.Punch9,108),7) as punch9,Right(CONVERT(VARCHAR(5),Ta.Punch10,108),7) as punch10,Right(CONVERT(VARCHAR(5),Ta.Punch11,108),7) as punch11,Right(CONVERT(VARCHAR(5),Ta.Punch12,108),7) as punch12,Right(CONVERT(VARCHAR(5),Ta.Punch13,108),7) as punch13,Right(CONVERT(VARCHAR(5),Ta.Punch14,108),7) as punch14,Right(CONVERT(VARCHAR(5),Ta.Punch15,108),7) as punch15,Right(CONVERT(VARCHAR(5),Ta.Punch16,108),7) as punch16,Right(CONVERT(VARCHAR(5),Ta.Punch17,108),7) as punch17,Right(CONVERT(VARCHAR(5),Ta.Punch18,108),7) as punch18 FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,dbo.Mst_Designation des,dbo.Temp_EmpId e where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId and des.desigid=me.desigid and convert(datetime,convert(varchar(10),ta.dateoffice,101),101) between convert(datetime,@FromDate,101)  and convert(datetime,@ToDate,101)  order by  dateoffice", new SqlParameter("@ToDateMonthly", todatemonthly), new SqlParameter("@FromDateMonthly", fromdatemonthly), new SqlParameter("@FromDate", Session["rptfrdt"].ToString().Trim()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
                DataSet ds = new DataSet();

                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("AllinOutDataSet2", ds.Tables[0]);


                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/AllInoutReportNewMonthly.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();


            }


            // Raw access-punch report, with the branch name shown as the visit location.
            if (Session["ReportName"] == "Accessreportwithlocation")
            {
                // Raw punches are tied to employees by card number and to mst_machineType1 by
                // machine number, so a punch whose card or machine has no match is dropped.
                // Visit-Date uses style 103 and Visit-Time keeps hh:mi. Rows are sorted by
                // employee and then by punch time.
                string str = "select  t.MachineNo,Branch_name as Location,Empcode,empname as EmployeeName,convert(char(10),punchdatetime,103) as 'Visit-Date',convert(char(5),punchdatetime,108) as 'Visit-Time' from  tran_machinerawpunch t , mst_employee e, mst_machineType1 m ,mst_branch B where t.cardno=e.cardno and e.branchid=B.branchid    And  m.machineno=t.machineno and  convert(datetime,convert(varchar(10),punchdatetime,101),101)  Between  convert(datetime,@FromDate,101) And   convert(datetime,@ToDate,101) Order by Empcode , punchdatetime";
                DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(), str, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

                DataSet ds = new DataSet();

                ds.Tables.Add(dt1);

                ReportDataSource rdsUsers = new ReportDataSource("DailypunchingDataSet", ds.Tables[0]);


                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/AccessReportwithlocation.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }
            // Daily overtime detail for the day in rptfrdt.
            if (Session["ReportName"] == "DailyOverTime")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());

                DataSet ds = new DataSet();

                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("DataSetDaily_ot_Time", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/ReportDaily_ot_Time.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }
            // Overtime summary built from the same Select_DailyOverTimeReportPrint data as the
            // block above, shown through a different layout and dataset name.
            if (Session["ReportName"] == "Dailyovertimesummay")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());

                DataSet ds = new DataSet();
                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("DataSetDailyOT", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/ReportDailyOTSummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }
            // Department-wise daily summary from the business layer.
            if (Session["ReportName"] == "DailyDepartmentwisesummary")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_DailyDeptwiseReportPrint(Session["rptfrdt"].ToString());

                DataSet ds = new DataSet();

                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("DataSetDailyDepartmentwisesummary", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/ReportDailyDepartmentwisesummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }
            // Late arrivals for the day in rptfrdt.
            if (Session["ReportName"] == "DailyLateArrival")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_DailyLateArrival(Session["rptfrdt"].ToString());

                DataSet ds = new DataSet();
                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("DataSetDailyLateArrival", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/ReportDailyLateArrival.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }
            // Early departures for the day in rptfrdt.
            if (Session["ReportName"] == "DailyEarlyDeparture")
            {

                DataTable dt;
                dt = TelreVo.BusinessObject.Select_DailyEarlyDeparture(Session["rptfrdt"].ToString());

                DataSet ds = new DataSet();

                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("DataSetDailyEarlyDeparture", ds.Tables[0]);


                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/ReportDailyEarlyDeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "DailyEarlyDeparture")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_DailyEarlyDeparture(Session["rptfrdt"].ToString());

                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdsUsers = new ReportDataSource("DataSetDailyEarlyDeparture", ds.Tables[0]);


                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/ReportDailyEarlyDeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }
            // All in/out punches for one day, read through a database procedure.
            if (Session["ReportName"] == "AllIn_OutReport")
            {
                DataTable dt;
                // The command text is a procedure name followed by @FromDate, run as a text batch,
                // so the procedure receives rptfrdt as its first positional argument.
                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Seelct_In_Out_Table_Print  @FromDate", new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));

                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdsUsers = new ReportDataSource("DailyAll_InOutReportDataSet", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/DailyAll_InOutReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();


            }


            // Out-duty breaks for a single day, with rptfrdt passed as both bounds. The third
            // argument is 3 here, while the tea reports pass 1.
            if (Session["ReportName"] == "OutDutyReport")
            {
                DataTable dt;

                dt = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 3);

                // The DataTable goes straight into ReportDataSource without a DataSet wrapper,
                // which LocalReport also accepts. The out-duty and tea layouts share the dataset
                // name TeaDailyReportDataSet.
                ReportDataSource rdsUsers = new ReportDataSource("TeaDailyReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/OutDutyDailyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }
            // Break times for one day from BreakDetails.
            if (Session["ReportName"] == "LunchReport")
            {
                DataTable dt;
                // @FromDate is echoed into both fromDate and todate, so the layout shows a one-day
                // period. Each duration subtracts the in time from the out time, which yields a
                // datetime offset from SQL Server's base date. Style 120 renders that as
                // yyyy-mm-dd hh:mi:ss, and SUBSTRING from position 12 for five characters keeps
                // hh:mi, so a 45 minute break gives 00:45 and any whole-day part is lost. Days
                // match by equality on style 101 text.
                string str = "select Empname,e.empid,e.cardno,e.empname,b.shiftcode,branch_name,companyname,dept_name,desig_name ,convert(char(10),dateoffice,103) as dateoffice, @FromDate as fromDate,@FromDate as todate,CONVERT(char(5),Break1in,108) as Break1in,CONVERT(char(5),Break1out,108) as Break1out,CONVERT(char(5),Break2in,108) as Brach2in,CONVERT(char(5),Break2out,108) as Break1out,SUBSTRING(CONVERT(VARCHAR(20),(Break1out - Break1in),120),12,5)AS dur1, SUBSTRING(CONVERT(VARCHAR(20),(Break2out - Break2in),120),12,5)AS dur2,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from BreakDetails  b , mst_employee e ,temp_empid t,mst_department dept,mst_designation des, mst_company c,mst_branch b1 where e.empid=b.empid   and t.empid=e.empid and e.deptid=dept.deptid and e.desigid=des.desigid and e.companyid=c.companyid and e.branchid=b1.branchid and convert(char(10),dateoffice,101)=@FromDate";


                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));


                ReportDataSource rdsUsers = new ReportDataSource("NewBreakWiseReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/NewBreakWiseReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }
            // Tea breaks for one day, with rptfrdt as both bounds and the third argument set to 1.
            if (Session["ReportName"] == "TearReport")
            {
                DataTable dt;

                dt = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 1);

                ReportDataSource rdsUsers = new ReportDataSource("TeaDailyReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/TeaDailyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }
            // Tea breaks over the range from rptfrdt to rpttodt, third argument 1.
            if (Session["ReportName"] == "MonthlyTeaReport")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 1);

                ReportDataSource rdsUsers = new ReportDataSource("TeaDailyReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report/TeaMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }
            // Out-duty breaks over the range, third argument 3.
            if (Session["ReportName"] == "MonthlyOutDutyReport")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 3);

                ReportDataSource rdsUsers = new ReportDataSource("TeaDailyReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/OutDutyMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }
            // Range version of the lunch break report.
            if (Session["ReportName"] == "MonthlyLunchReport")
            {
                DataTable dt;
                // Uses the same column list as the daily lunch query, but todate echoes @ToDate.
                // The filter cuts dateoffice to whole days and tests it between the two bounds
                // read as mm/dd/yyyy, and rows are ordered by dateoffice.
                string str = "select Empname,e.empid,e.cardno,e.empname,b.shiftcode,branch_name,companyname,dept_name,desig_name ,convert(char(10),dateoffice,103) as dateoffice, @FromDate as fromDate,@ToDate as todate,CONVERT(char(5),Break1in,108) as Break1in,CONVERT(char(5),Break1out,108) as Break1out,CONVERT(char(5),Break2in,108) as Brach2in,CONVERT(char(5),Break2out,108) as Break1out,SUBSTRING(CONVERT(VARCHAR(20),(Break1out - Break1in),120),12,5)AS dur1, SUBSTRING(CONVERT(VARCHAR(20),(Break2out - Break2in),120),12,5)AS dur2,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from BreakDetails  b , mst_employee e ,temp_empid t,mst_department dept,mst_designation des, mst_company c,mst_branch b1 where e.empid=b.empid   and t.empid=e.empid and e.deptid=dept.deptid and e.desigid=des.desigid and e.companyid=c.companyid and e.branchid=b1.branchid and convert(datetime,convert(char(10),dateoffice,101),101) BETWEEN convert(datetime,@FromDate,101)  AND convert(datetime,@ToDate,101) ORDER BY  dateoffice";

                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));


                ReportDataSource rdsUsers = new ReportDataSource("NewBreakWiseReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/monthlyNewBreakWiseReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }


            // Manual punches for a single day, reusing the monthly method and layout with rptfrdt
            // as both bounds.
            if (Session["ReportName"] == "Dailymanualpunch")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());

                ReportDataSource rdsUsers = new ReportDataSource("MonthlyManualPunchDs", dt);
                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/MonthlyManualPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }


            // Machine punches for one day; the business method receives rptfrdt as both start and
            // end.
            if (Session["ReportName"] == "DailyManualrawData")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_DailyMachinePunch(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());

                DataSet ds = new DataSet();

                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("DailyMachinePunchDs", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/ReportDailyMachinePunch.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }
            // Missing punches for the day in rptfrdt.
            if (Session["ReportName"] == "DailyMissPunch")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_DailyMissPunch(Session["rptfrdt"].ToString());

                DataSet ds = new DataSet();

                ds.Tables.Add(dt);
                ReportDataSource rdsUsers = new ReportDataSource("DailyMissingPunchDs", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/DailyMissingPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }
            // Monthly sub-performance data from the Bravonia-named business method over rptfrdt to
            // rpttodt.
            if (Session["ReportName"] == "Monthlymainperformencenewfile")
            {
                DataTable dta;
                dta = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrintBravonia(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rdsUsersa = new ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", dta);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/Select_MonthlySubPerformanceReport_BravoniaNN.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsersa);
                ReportViewer1.LocalReport.Refresh();
            }

            // Same range through the Single-suffixed business method and the matching Single
            // layout.
            if (Session["ReportName"] == "MonthlymainperformencenewfileSingle")
            {
                DataTable dta;
                dta = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrintBravoniaSingle(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rdsUsersa = new ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", dta);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/Select_MonthlySubPerformanceReport_BravoniaNNSingle.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsersa);
                ReportViewer1.LocalReport.Refresh();
            }

            // Monthly attendance grid from inline SQL. Unlike most range blocks, it expects the
            // session dates to start with a four-digit year.
            if (Session["ReportName"] == "Monthlymainattendence")
            {
                // Characters 5–6, 8–9 and 0–3 are rearranged into month/day/year, so abcd-ef-gh
                // becomes ef/gh/abcd, which the query reads with style 101. A value shorter than
                // ten characters throws ArgumentOutOfRangeException.
                string daten = Session["rptfrdt"].ToString().Substring(5, 2) + "/" + Session["rptfrdt"].ToString().Substring(8, 2) + "/" + Session["rptfrdt"].ToString().Substring(0, 4);

                // The end date is rearranged the same way from rpttodt.
                string daten1 = Session["rpttodt"].ToString().Substring(5, 2) + "/" + Session["rpttodt"].ToString().Substring(8, 2) + "/" + Session["rpttodt"].ToString().Substring(0, 4);

                DataTable dt = null;

                // Besides the BETWEEN on whole days, year(dateoffice) must lie between the first
                // four characters of each session date parsed as integers; Convert.ToInt32 throws
                // FormatException when those characters are not digits. TotalEmp repeats the
                // Temp_EmpId row count on every line, Days is the day of the month and temp3 the
                // first three letters of the weekday name. Rows are ordered by employee and then
                // by date.
                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "SELECT   me.EmpCode   AS PayCode,me.Empname, dept.Dept_name, ta.presentvalue,Ta.OTDuration as OverTime, ta.absentvalue,ta.leaveValue as Leave,Ta.SHIFTATTENDED AS Shift,ta.HoursWorked as Hours_Worked,Holiday_Value as Holiday, Wo_Value as WO,Right(CONVERT(VARCHAR(20),Ta.SHIFTSTARTTIME,100),7) AS [ShiftStartTime],  Ta.IN1 AS [InTime], Ta.OUT2 AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],BSalary,Ta.STATUS AS Status,  dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival],Ta.LATEARRIVAL as [Clatearrival], dbo.convertTime(Ta.OTDURATION) AS [OTDuration1],ta.otduration as [cotduration],Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival],Ta.EARLYARRIVAL  as [earlyarrival1],dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], ta.earlydeparture as [cearlydeparture],dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLunchHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],  ta.dateoffice  as PerformanceDate, Ta.LEAVECODE as Leave1 , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,dbo.convertTime(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME)) as BreakTime,dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, Ta.LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL ,ta.LEAVEVALUE as Cleave,ta.ABSENTVALUE as CAbsent,ta.presentvalue as Cpresent,(select count(*) from  Temp_EmpId) as TotalEmp , Day(dateoffice) as Days,isnull(Right(CONVERT(VARCHAR(5),Ta.IN1,108),7),'') AS [InTime1] , Ta.OUT2 AS OutTime1,Branch_Name ,c.CompanyNAme,c.address as CompanyAddress,convert(char(10),@FromDate,103) as temp1,convert(char(10),@ToDate,103) as temp2,left(DATENAME(dw,dateoffice),3)  as temp3,'t1' as temp4,'t1' as temp5,'t1' as temp6 FROM dbo.Tran_Attendance AS Ta , dbo.Mst_Employee AS me, dbo.Mst_Department DEPT,Temp_EmpId as e, Mst_Branch as  b,Mst_Company as c WHERE me.empid =ta.empid and  me.empid =e.empid and me.deptid =dept.deptid and  convert(datetime,convert(varchar,ta.dateoffice,101),101) between convert(datetime,@FromDate,101) and  convert(datetime,@ToDate,101)  And  me.Branchid=b.branchID And me.CompanyId=c.CompanyID  and  year(dateoffice) between @FromYear and @ToYear order By me.empid,ta.dateoffice  ", new SqlParameter("@FromDate", daten), new SqlParameter("@ToDate", daten1), new SqlParameter("@FromYear", Convert.ToInt32(Session["rptfrdt"].ToString().Substring(0, 4))), new SqlParameter("@ToYear", Convert.ToInt32(Session["rpttodt"].ToString().Substring(0, 4))));


                // Bound under MonthlyPerformanceReportDataSet, the same name the monthly
                // performance layouts below use.
                ReportDataSource rdsUsers = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/MonthlyAttendanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
            }

            // Monthly performance from Select_monthlysubAttendenceReportPrint. The vertical,
            // Form25, overtime-summary and salary-statement blocks call the same method with the
            // same range and differ in layout and, for the salary statement, in dataset name.
            if (Session["ReportName"] == "Monthlymainperformence")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rdsUsers = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/MonthlyPerformanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }

            // Same monthly data shown in the vertical layout.
            if (Session["ReportName"] == "RdVerticalPerformance")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rdsUsers = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/VerticalMonthlyPerformanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlymainperformencenewfile")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrintBravonia(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rdsUsers = new ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/Select_MonthlySubPerformanceReport_BravoniaNN.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }

            // Same monthly data rendered through Form25.rdlc.
            if (Session["ReportName"] == "Monthlyform25")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rdsUsers = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/Form25.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }

            // Same monthly data in the overtime summary layout.
            if (Session["ReportName"] == "Monthlymainovertimesummary")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rdsUsers = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/MonthlyPerformanceotReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }
            // Working-duration report for the staff group selected by the string "2". The W- block
            // below passes "1" and shares both the dataset name and the layout file.
            if (Session["ReportName"] == "E-StatffWorkingDurationreport")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), "2");

                ReportDataSource rdsUsers = new ReportDataSource("ReportSubMonthlyperformenceDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/Report_exe_Staff_monthlyperformence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }

            // Same as the block above, with the group flag "1".
            if (Session["ReportName"] == "W-StatffWorkingDurationreport")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), "1");

                ReportDataSource rdsUsers = new ReportDataSource("ReportSubMonthlyperformenceDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/Report_exe_Staff_monthlyperformence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }
            // Monthly present summary over the range.
            if (Session["ReportName"] == "monthlymainpresentreport")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_MonthlyPersentReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                // The table is renamed, but binding still goes by the first ReportDataSource
                // argument, not by TableName. A null dt makes this assignment throw.
                dt.TableName = "ss";
                ReportDataSource rdsUsers = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/ReportMonthlyPresent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }
            // Monthly absent summary, renamed and bound in the same way as the present report.
            if (Session["ReportName"] == "monthlymainabsentreport")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_MonthlyAbsentReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                dt.TableName = "ss";
                ReportDataSource rdsUsers = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/ReportMonthlyAbsent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }
            // Monthly early departures over the range.
            if (Session["ReportName"] == "Monthlymainearlydeparture")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_MonthlyEarlydeparture(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rdsUsers = new ReportDataSource("ReportsubmonthlyearlydepartureDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/Reportsubmonthlyearlydeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }
            // Monthly late arrivals over the range.
            if (Session["ReportName"] == "monthlymainlatearrival")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_latearrival(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rdsUsers = new ReportDataSource("ReportsubmonthlylatearrivalDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/Reportsubmonthlylatearrival.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }


            // Employee-wise attendance exported straight to Excel instead of shown in the viewer.
            if (Session["ReportName"] == "OptEmpwiseinExcel")
            {
                // Slashes are removed so the value can be compared with
                // convert(varchar(10),dateoffice,112), which is yyyymmdd. Because BETWEEN compares
                // text here, the session value must already be year-first: abcd/ef/gh becomes
                // abcdefgh. This line and the next both build from rptfrdt, so the range covers
                // one day.
                string fromdate = Session["rptfrdt"].ToString().Replace("/", "");
                string todate = Session["rptfrdt"].ToString().Replace("/", "");


                // Shift is cut to three characters by char(3). Status reads 'Present' only for
                // 'P'; every other value, including NULL, shows as 'Absent'. Times keep hh:mi, and
                // durations go through dbo.convertTime.
                string str = "SELECT   convert(varchar,ta.dateoffice,103) as Date, me.EmpCode AS 'Employee Code',  me.EmpName AS 'Employee Name',dept_name as Department ,convert(char(3),Ta.SHIFTATTENDED) AS Shift,  Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime],dbo.convertTime(Ta.HOURSWORKED) AS Duration,dbo.convertTime(Ta.LATEARRIVAL) AS 'Late By', dbo.convertTime(Ta.EARLYDEPARTURE) as 'Early By',CASE WHEN ta.Status='P' THEN 'Present' ELSE 'Absent' END  as Status ,dbo.convertTime(Ta.OTDURATION) AS Overtime FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e  where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between @FromDate and @ToDate ";

                DataTable dt;
                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str, new SqlParameter("@FromDate", fromdate), new SqlParameter("@ToDate", todate));

                DataSet ds = new DataSet();

                // With no rows nothing is written; Page_Load continues and the page renders
                // without a download.
                if (dt.Rows.Count > 0)
                {
                    string filename = "EmployeeLIst.xls";

                    System.IO.StringWriter tw = new System.IO.StringWriter();
                    HtmlTextWriter hw = new HtmlTextWriter(tw);

                    // The DataGrid generates one column per DataTable column and uses the SQL
                    // aliases as headers.
                    DataGrid dg = new DataGrid();

                    dg.DataSource = dt;
                    dg.DataBind();

                    dg.RenderControl(hw);

                    // The Excel MIME type and attachment header make the browser offer
                    // EmployeeLIst.xls, and Response.End then aborts the rest of Page_Load.
                    Response.ContentType = "application/vnd.ms-excel";
                    Response.AppendHeader("Content-Disposition", "attachment; filename=" + filename);
                    this.EnableViewState = false;
                    Response.Write(tw.ToString());
                    Response.End();
                }
            }
            // Date-wise summary for one day through the viewer, using the same yyyymmdd text range
            // as the Excel export above.
            if (Session["ReportName"] == "DailyEmpDateWiseSummary")
            {


                string fromdate = Session["rptfrdt"].ToString().Replace("/", "");
                string todate = Session["rptfrdt"].ToString().Replace("/", "");

                // Several aliases carry other data: Leave holds CompanyId, BreakTime holds the
                // company name and LUNCHEARLYDEPARTURE holds the branch name, the last two from
                // correlated subqueries. OTDuration goes through ISNULL to 0, so the column never
                // arrives as NULL.
                string str = "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime],   Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],   Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture],   dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],isnull(Ta.OTDURATION,0) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],    Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate,  me.companyId as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as BreakTime,  dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL,  ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED  FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e  where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between @FromDate and @ToDate ";
                DataTable dt;
                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str, new SqlParameter("@FromDate", fromdate), new SqlParameter("@ToDate", todate));

                DataSet ds = new DataSet();
                ds.Tables.Add(dt);

                // Bound under ReportDailyperfomenceDs1, the name the daily performance block also
                // uses, into MonthlyDateWiseSummary.rdlc.
                ReportDataSource rdsUsers = new ReportDataSource("ReportDailyperfomenceDs1", ds.Tables[0]);


                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/MonthlyDateWiseSummary.rdlc";

                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }
            // Monthly overtime from the business layer.
            if (Session["ReportName"] == "MonthlyOvertimeReport")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_monthlyovertimeReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rdsUsers = new ReportDataSource("MonthlyOvertimeDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/MonthlyOvertimeReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }

            // Monthly missing punches over the range.
            if (Session["ReportName"] == "MonthlyMissPunch")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_MonthlyMissPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rdsUsers = new ReportDataSource("MonthyMissPunchDs", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/MonthyMissPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }

            // Monthly manual punches; the daily manual block uses this same method and layout with
            // a single day.
            if (Session["ReportName"] == "MonthlyManualPunch")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rdsUsers = new ReportDataSource("MonthlyManualPunchDs", dt);
                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/MonthlyManualPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }
            // Raw machine punches over the range.
            if (Session["ReportName"] == "MonthlyMachinePunch")
            {
                DataTable dt;
                // Employees are restricted with IN (select empid from Temp_EmpId) and joined to
                // punches by card number. PunchDate uses style 103, and P_Day keeps hh:mi of the
                // punch time. Rows come in punch order.
                string str = "Select ta.Tran_MachineRawPunchId,b.EmpName,b.CardNo,convert(varchar,ta.punchdatetime,103) as [PunchDate],convert(varchar(5),ta.punchdatetime,108)  as P_Day ,  ta.isManual,b.EmpCode as Paycode,ta.MachineNo  From Tran_MachineRawPunch ta ,Mst_Employee b where  b.empid in(select empid from Temp_EmpId) and  b.cardno=ta.cardno  and convert(datetime,convert(varchar,ta.punchdatetime,101),101)  between convert(datetime,@FromDate,101)   and convert(datetime,@ToDate,101)   Order By  ta.punchdatetime  ";
                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
                ReportDataSource rdsUsers = new ReportDataSource("MonthlyMachinePunchDs", dt);
                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/MonthlyMachinePunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }

            // Leave detail for a single day, with rptfrdt as both bounds.
            if (Session["ReportName"] == "Select_LeaveDetail")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());

                ReportDataSource rdsUsers = new ReportDataSource("Select_LeaveDetailReportDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/Select_LeaveDetailReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }

            // Leave detail from rptfrdt to rpttodt in the monthly layout.
            if (Session["ReportName"] == "RdMonthlyLeaveDetails")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rdsUsers = new ReportDataSource("Select_LeaveDetailReportDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/Monthly_LeaveDetailReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }

            // Yearly absent summary for the year text in Session["Year"], passed as a string.
            if (Session["ReportName"] == "YearlyAbsent")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_YearlyAbsentReport(Session["Year"].ToString());

                ReportDataSource rdsUsers = new ReportDataSource("YearlyAbsentDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/YearlyAbsentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }
            // Yearly leave balance through the business layer.
            if (Session["ReportName"] == "Select_YearlyLeaveBal")
            {
                DataTable dt;
                // Year is parsed with Convert.ToInt32 here, so a non-numeric value throws
                // FormatException before the query runs.
                dt = TelreVo.BusinessObject.Select_YearlyLeaveBal(Convert.ToInt32(Session["Year"].ToString()));

                ReportDataSource rdsUsers = new ReportDataSource("YearlyLeave_BalReportDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/YearlyLeave_BalReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }
            // Yearly present summary, with Year passed as text.
            if (Session["ReportName"] == "YearlyPresent")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_YearlyPresentReport(Session["Year"].ToString());

                ReportDataSource rdsUsers = new ReportDataSource("YearlyPresentDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/YearlyPresentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }
            // Salary-style statement built from the monthly attendance method and bound as
            // SalaryReportDataSet.
            if (Session["ReportName"] == "MonthlyStatement")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rdsUsers = new ReportDataSource("SalaryReportDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/SalaryReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }
            // The paid-salary reports from here on read rptfrdt and rpttodt as integers, not
            // dates.
            if (Session["ReportName"] == "RdEsi")
            {
                DataTable dt;
                // Convert.ToInt32 throws FormatException if the session holds a date string, so
                // the calling page must store whole numbers under these keys.
                dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));

                ReportDataSource rdsUsers = new ReportDataSource("SalaryMonthlyStatementDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/ESIReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }
            // Same paid-salary data shown in the overtime salary layout.
            if (Session["ReportName"] == "Overtime")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));

                ReportDataSource rdsUsers = new ReportDataSource("SalaryMonthlyStatementDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/OtSalaryReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }

            // Same paid-salary data in PfStatementReport1.rdlc.
            if (Session["ReportName"] == "RdPfStatement")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));

                ReportDataSource rdsUsers = new ReportDataSource("SalaryMonthlyStatementDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/PfStatementReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }
            // Same data in the SalaryReports statement layout under
            // MonthlySalaryStatementsDataSet, a name the next three blocks share.
            if (Session["ReportName"] == "RdMonthlyStatement")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));

                ReportDataSource rdsUsers = new ReportDataSource("MonthlySalaryStatementsDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "SalaryReports/MonthlySalaryStatements.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }
            // Alternative statement layout over the same paid-salary data.
            if (Session["ReportName"] == "RdMonthlyStatement1")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));

                ReportDataSource rdsUsers = new ReportDataSource("MonthlySalaryStatementsDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "SalaryReports/MonthlySalaryStatements1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }
            // Pay slip layout over the same paid-salary data.
            if (Session["ReportName"] == "Rdpayslip")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));

                ReportDataSource rdsUsers = new ReportDataSource("MonthlySalaryStatementsDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "SalaryReports/Monthly_PaySlip.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }

            // Second pay slip layout, with the call and binding identical to the block above.
            if (Session["ReportName"] == "RdpayslipV")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));

                ReportDataSource rdsUsers = new ReportDataSource("MonthlySalaryStatementsDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "SalaryReports/Monthly_PaySlipV.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }
            // TDS details over the integer years held in FYear and TYear.
            if (Session["ReportName"] == "RDTdsDetailsReport")
            {
                DataTable dt;
                // Both keys are parsed with Convert.ToInt32, which throws if the value is missing
                // or non-numeric.
                dt = TelreVo.BusinessObject.Select_TDSReport_Print(Convert.ToInt32(Session["FYear"].ToString()), Convert.ToInt32(Session["TYear"].ToString()));
                ReportDataSource rdsUsers = new ReportDataSource("TdsDetailsReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports/TdsDetailsReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }
            // Leave transactions over a date range.
            if (Session["ReportName"] == "OptLeaveTran")
            {
                // Each leave day shows its code and value joined with ' / ', and E.Empcode is
                // returned under the alias DeptId. Rows must pass both a year window and a date
                // window. The date window compares dateoffice and the session strings as style 103
                // (dd/mm/yyyy) datetimes, cut to whole days through char(10).
                string str = "Select Convert(char(10),T.dateOffice,103) as DateOffice, E.Empcode as DeptId,E.EmpName,D.Dept_Name,L.LTypeCode + ' / '+ CONVERT(varchar(10), t.LeaveValue) as LTypeCode ,l.LTypeName,    C.CompanyName,B.Branch_Name   from Tran_Attendance T,Mst_Employee E,Mst_LeaveType L,Mst_Department D,Mst_Company C,Mst_Branch B,Temp_EmpId T1    WHere T.EmpId=E.EmpId and T.LeaveCode=l.LTypeCode   ANd E.DeptId=D.DeptId and    C.companyId=E.CompanyId and b.BranchId=E.BranchId  and T.EmpId=T1.EmpId      and year(t.dateoffice) between @FromYear and @ToYear   and convert(datetime,Convert(char(10),T.dateOffice,103),103)  Between  convert(datetime,@FromDate,103) and  convert(datetime,@ToDate,103)  ";
                DataTable dt;
                // The lower year comes from Session["year"] and the upper from characters 6–9 of
                // rpttodt, which in dd/mm/yyyy is the year: ab/cd/efgh yields efgh.
                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str, new SqlParameter("@FromYear", Convert.ToInt32(Session["year"].ToString())), new SqlParameter("@ToYear", Convert.ToInt32(Session["rpttodt"].ToString().Substring(6, 4))), new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));



                ReportDataSource rdsUsers = new ReportDataSource("Monthly_Leave_TransactionDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/Monthly_Leave_Transaction.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();

            }
            // Yearly leave balance per employee and leave type from inline SQL.
            if (Session["ReportName"] == "YearlyLeaveBalance")
            {
                // The year is the first four characters of rptfrdt, so this block expects a
                // year-first value; Convert.ToInt32 below rejects anything that is not digits.
                string str1 = Session["rptfrdt"].ToString().Substring(0, 4);
                // Balance is Opening minus the leave taken under that code in @Year, with ISNULL
                // turning no leave into 0: an opening of 12 with 3.5 days used gives 8.5. Blank
                // leave codes are excluded, only employees in Temp_EmpId appear, and DISTINCT
                // collapses identical rows.
                string str = "Select Distinct  Emp.EmpCode ,emp.CardNo,emp.EmpName  ,m.Opening,(select isnull(sum(LeaveValue),0) as TotalConsume from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=@Year) as Consume,m.Opening-(select isnull(sum(LeaveValue),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=@Year) as Balance, m.LTypeCode as Leave ,b.Branch_Name,c.CompanyName,d.Dept_Name ,desig.Desig_Name, 'temp1' as temp1,'Temp2' as temp2 ,'Temp3' as temp3,'temp4' as temp4 from  Mst_LeaveOpening m  ,Mst_Employee Emp,Mst_Branch b,Mst_company c, Mst_Department d ,Mst_Designation desig, temp_empid tt  where  YearNo=@Year  ANd m.LTypeCode<>'' and  Emp.BranchId=b.BranchId and emp.companyid=c.companyid and emp.DeptId=d.DeptId  and emp.DesigId=desig.desigid  And m.empid=emp.EmpId   and m.empid=tt.empid ";
                DataTable dt;
                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str, new SqlParameter("@Year", Convert.ToInt32(str1)));

                ReportDataSource rdsUsers = new ReportDataSource("YearlyLeaveBalanceReportDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/YearlyLeaveBalanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }
            // Performance-with-leave data over the range, shown in the daily layout.
            if (Session["ReportName"] == "DailyRdPerformancewithLeave")
            {
                DataTable dt;
                dt = TelreVo.BusinessObject.MonthlyPerformanceWithLeaveReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());


                ReportDataSource rdsUsers = new ReportDataSource("MonthlyPerformanceLeaveReportDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/DailyPerformanceLeaveReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }

            // Break report over a range, read through a database procedure.
            if (Session["ReportName"] == "MonthlyBreakwisePerformance")
            {
                DataTable dt;
                // The procedure is called by name with two positional arguments, start and end.
                string str = " Select_BreakReport_Print   @FromDate,@ToDate";

                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

                DataSet ds = new DataSet();

                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("BreaksReportDataSet", ds.Tables[0]);


                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/BreaksReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);

                ReportViewer1.LocalReport.Refresh();
            }


            // Single-day variant of the break report.
            if (Session["ReportName"] == "BreakwisePerformance")
            {
                DataTable dt;
                // @FromDate is used in both positions, so one SqlParameter is enough and the
                // procedure sees the same day as start and end.
                string str = " Select_BreakReport_Print   @FromDate,@FromDate";

                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));
                DataSet ds = new DataSet();

                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("BreaksReportDataSet", ds.Tables[0]);


                ReportViewer1.LocalReport.ReportPath = "Arabic_Report/DailyBreaksReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.LocalReport.Refresh();
            }





            // GPS routing report for one day.
            if (Session["ReportName"] == "rdDistance")
            {
                DataTable dt;
                // Rows from GprReportRowData are matched to employees by card number and limited
                // to Temp_EmpId. The day test turns Punchdatetime1 into style 112 text (yyyymmdd),
                // so rptfrdt must be eight digits in that order. The char(10) result is padded
                // with spaces, which SQL Server ignores when comparing strings, and t1 to t5 hold
                // fixed text.
                string str = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112)=@FromDate  order by G.cardno";

                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));


                DataSet ds = new DataSet();

                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("GpsDataSet", ds.Tables[0]);


                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSRouting.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.Visible = true;

                ReportViewer1.LocalReport.Refresh();
            }

            // GPS working-hours report for one day.
            if (Session["ReportName"] == "RdWorkinghrs")
            {
                DataTable dt;
                // Uses the same source and filter as the routing query, but t1 carries hh:mi of
                // Punchdatetime1 and t2 carries hh:mi:ss of Punchdatetime2.
                string str = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112)=@FromDate  order by G.cardno";

                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));

                DataSet ds = new DataSet();

                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("GpsDataSet", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSDurationReport.rdlc";

                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.Visible = true;

                ReportViewer1.LocalReport.Refresh();
            }

            // Location-tagged manual punches with photos for one day.
            if (Session["ReportName"] == "RdOtherReport")
            {
                DataTable dt;
                // Only Tran_ManualPunch_loc rows whose ImageData is not null are kept. t1 joins
                // the dd/mm/yyyy date and the hh:mi time of the punch, t2 and t4 hold its time,
                // and t5 holds the stored location. The day filter again uses style 112 text.
                string str = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName , convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2,'t3' as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID  And ImageData is not null  And Convert(char(10),Punchdatetime,112)=@FromDate  order by G.cardno";

                DataSet ds = new System.Data.DataSet();

                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));

                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("GpsPhotoReportDataSet", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GpsPhotoReport.rdlc";

                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.Visible = true;

                ReportViewer1.LocalReport.Refresh();
            }




            // Routing over a range. Unlike the daily version there is no Temp_EmpId join, so any
            // employee whose card number matches appears.
            if (Session["ReportName"] == "rdmonthlyDistance")
            {
                // BETWEEN compares style 112 text, so rptfrdt and rpttodt must be yyyymmdd, a
                // layout in which text order equals date order. Rows sort by punch time and then
                // by card.
                string str = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112) between  @FromDate  and @ToDate  order by Punchdatetime1,G.cardno";

                DataTable dt;
                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

                DataSet ds = new DataSet();

                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("GpsDataSet", ds.Tables[0]);


                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSRoutingmonthly.rdlc";

                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }

            // Working hours over a range, also without the Temp_EmpId restriction.
            if (Session["ReportName"] == "RdmonthlyWorkinghrs")
            {
                // The range is tested as datetimes here: Punchdatetime1 is cut to a day through
                // style 101 and compared with the session values read as mm/dd/yyyy, a different
                // layout from the routing report above.
                string str = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And convert(datetime,Convert(char(10),Punchdatetime1,101),101) between convert(datetime,@FromDate,101) and convert(datetime,@ToDate,101)  order by Punchdatetime1,G.cardno";



                DataTable dt;
                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));


                DataSet ds = new DataSet();

                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("GpsDataSet", ds.Tables[0]);


                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSDurationMonthlyReport.rdlc";

                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }

            // Photo punches over a range, again without the Temp_EmpId restriction.
            if (Session["ReportName"] == "RdmonthlyOtherReport")
            {
                // Keeps only rows that have ImageData, cuts Punchdatetime to whole days through
                // style 101 and tests it between the session values read as mm/dd/yyyy.
                string str = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2,'t3' as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID  And ImageData is not null  And convert(datetime,Convert(char(10),Punchdatetime,101),101) between convert(datetime,@FromDate,101) and convert(datetime,@ToDate,101)  order by Punchdatetime,G.cardno";

                DataTable dt;
                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));


                DataSet ds = new DataSet();

                ds.Tables.Add(dt);

                ReportDataSource rdsUsers = new ReportDataSource("GpsPhotoReportDataSet", ds.Tables[0]);


                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GpsPhotoMonthlyReport.rdlc";

                ReportViewer1.LocalReport.DataSources.Add(rdsUsers);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }
        }
    }
    /// <summary>
    /// Leaves the report for welcome.aspx.
    /// </summary>
    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }



    /// <summary>
    /// Returns to the page whose address was stored in Session["pagename"]; a missing entry throws
    /// NullReferenceException on ToString.
    /// </summary>
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        Response.Redirect(Session["pagename"].ToString());
    }


    protected void Button1_Click(object sender, EventArgs e)
    { }
}
