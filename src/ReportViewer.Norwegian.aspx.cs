/*
 * Builds one report per request for a report viewer page. The ReportName session value picks the
 * report, and the rows are fed into a local rdlc report; two names instead stream an HTML table as
 * an Excel download. Page_Load does all of this only on the first, non-postback request, after
 * checking that a user id is in session. Its inputs are session values set elsewhere: dates in
 * rptfrdt and rpttodt, year values, permitted branch and company lists, and the connection string
 * in con. Rows come from BusinessObject methods or from SQL text run through
 * Database.ExecuteTextDataTable, and SqlText and SqlDigits filter every session value spliced into
 * that text.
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
using Microsoft.Reporting.WebForms;
using TelreVo;

public partial class ReportViewer : System.Web.UI.Page
{
    string comp_name;
    string comp_address;
    string comp_phone;
   
    #region Page Load Event

    /// <summary>
    /// Handles every request to the page. The title and cache header are set each time, but the
    /// layout class, login check and report binding run only on the first request, so a postback
    /// neither queries the database nor adds a data source. Most report entries leave the viewer
    /// holding one data source and one rdlc path; the two Excel entries can write a file instead.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Sits outside the first-request block, so it is set on postbacks too.
        Title = "Report->:Report Viewer";

        // Marks the response as uncacheable, so revisiting the page rebuilds the report from the
        // current session values.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // Data sources are bound only on the first request. On postbacks, this block is skipped
        // and no data source is added again.
        if (!(IsPostBack))
        {

            // Menu type "H" makes the viewer container full width; every other value uses the
            // fixed-width container.
            if (Database.menutype == "H")
            {
                // The class goes on ReportViewer12, a different control from ReportViewer1, which
                // receives all the report data below, so the width setting and the report binding
                // touch separate controls.
                ReportViewer12.Attributes.Add("class", "container-fluid");
            }
            else
            {
                ReportViewer12.Attributes.Add("class", "container");
            }
            // Without a logged-in user id, the request is sent to the login page. The return stops
            // the rest of Page_Load if the redirect does not end the request.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            // Each report is its own independent if, not an else-if chain. Names are distinct, so
            // at most one branch binds data for a request.
            if (Session["ReportName"] == "Department")
            {
                // Department rows come from the business layer. Most entries below repeat this
                // sequence: fetch a table, wrap it, name it in a ReportDataSource, set the rdlc
                // path, add the source and refresh. Refresh is called after the path and source
                // are set, so the reprocessing it triggers uses both.
                DataTable dt1 = BusinessObject.SelectMst_DepartmentPrint();
                // A new DataSet is made on each request and holds just this table; ds1.Tables[0]
                // is then the same object as dt1.
                DataSet ds1 = new DataSet();
                // Add throws ArgumentException when a table already belongs to another DataSet, so
                // this step relies on the business method returning a table that is not in one.
                ds1.Tables.Add(dt1);
                // The first argument must equal the dataset name declared inside the rdlc file, or
                // the report cannot find its data.
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("DepartmentReport", ds1.Tables[0]);
                // Report paths are relative to the application, and several reports live under the
                // report_Norwegian folders.
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/DepartmentReport.rdlc";
                // DataSources.Add appends; with one matching entry per first request, the viewer
                // ends with this single source.
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                // Apart from the GPS reports near the end, this is the one entry that sets
                // Visible; the others leave the viewer's visibility as it already is.
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }

            // The session value must equal this literal exactly, Desgnation as written; any other
            // text matches no entry and leaves the viewer without a report.
            if (Session["ReportName"] == "Desgnation")
            {

                // Unlike the department entry, this one does not set Visible.
                DataTable DT = BusinessObject.SelectMst_DesignationPrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(DT);
                Microsoft.Reporting.WebForms.ReportDataSource rdsb = new Microsoft.Reporting.WebForms.ReportDataSource("DesigReport", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/DesigReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsb);
                ReportViewer1.LocalReport.Refresh();

            }

            // Branch rows are read with inline SQL rather than a business call, so the column list
            // in the query is exactly what the DataSetBranch fields in the rdlc receive.
            if (Session["ReportName"] == "Branch")
            {
                // Branch_per holds a comma-separated list of branch ids. An empty value becomes
                // "0" so the IN list has at least one entry. Here a missing session value throws,
                // unlike the Employee branch below.
                string bid = Session["Branch_per"].ToString();
                if (bid.Length <= 0)
                {
                    bid = "0";
                }
                // Only digits and commas are kept, so the list can be inlined into IN(...). Rows
                // come back ordered by branch name.
                DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), @" SELECT [Branch_Name],[Address],[PhoneNo],[EmailId]  FROM dbo.Mst_Branch where BranchId in(" + SqlDigits(bid, ",") + ") Order by [Branch_Name]  ");


                // The DataSet wrapper exists only to pass ds.Tables[0], which is the same table
                // object as dt.
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetBranch", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/ReportBranch.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }


            // This rdlc sits under report, not report_Norwegian; the folder is part of the
            // relative path, so each entry names its own folder.
            if (Session["ReportName"] == "Grade")
            {
                DataTable dt1 = BusinessObject.SelectMst_GradePrint();
                DataSet ds1 = new DataSet();
                ds1.Tables.Add(dt1);
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetGrade", ds1.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportGrade.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }


            // Employment types follow the department pattern with the dataset name
            // DataSetEmploymentType and an rdlc in the report folder.
            if (Session["ReportName"] == "EmploymentType")
            {
                DataTable dt1 = BusinessObject.SelectMst_EmploymentTypePrint();
                DataSet ds1 = new DataSet();
                ds1.Tables.Add(dt1);
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetEmploymentType", ds1.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportEmploymentType.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }


            // Shift master rows go to ReportShiftDetails under DataSetShiftDetails; no session
            // value is passed to the call.
            if (Session["ReportName"] == "ShiftDetail")
            {
                DataTable dt1 = BusinessObject.SelectMst_ShiftPrint();
                DataSet ds1 = new DataSet();
                ds1.Tables.Add(dt1);
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetShiftDetails", ds1.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/ReportShiftDetails.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Company")
            {
                // A missing Company_per value makes the length check below throw
                // NullReferenceException, since ToString is called on null; only an empty string
                // takes the 0 path.
                string Companyid = "";
                // Company_per follows the same rule as Branch_per: an empty string is replaced
                // with "0".
                if (Session["Company_per"].ToString().Length > 0)
                {
                    Companyid = Session["Company_per"].ToString();
                }
                else
                {
                    Companyid = "0";
                }
                // The company id list is filtered to digits and commas before it is inlined into
                // IN(...).
                DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), @" SELECT [CompanyName],[Description],[Address],[PhoneNo] ,[Vat_No],[Pf_No],[Tan_No],[Reg_No],[Esi_No],[Pan_No]  FROM dbo.Mst_Company  Where Companyid in(" + SqlDigits(Companyid, ",") + ")  Order by [CompanyName] ");


                // Rows arrive ordered by company name, so the rdlc gets them in that order unless
                // it sorts them itself.
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("CompanyReportDataset", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/CompanyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }

            // The call takes no argument, so no session date from this page limits the holiday
            // rows.
            if (Session["ReportName"] == "Holiday")
            {
                DataTable dt1 = BusinessObject.SelectMst_HolidayPrint();

                DataSet ds1 = new DataSet();
                ds1.Tables.Add(dt1);
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetHoliDays", ds1.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/ReportHoliDays.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }


            // Leave types bind under DataSetLeaveType; like the other master lists, no session
            // value is passed to the call.
            if (Session["ReportName"] == "LeaveType")
            {
                DataTable dt1 = BusinessObject.SelectMst_LeaveTypePrint();
                DataSet ds1 = new DataSet();
                ds1.Tables.Add(dt1);
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetLeaveType", ds1.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/ReportLeaveType.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }


            // Employee rows are read with inline SQL so that the filter can use the permitted
            // branch list held in session.
            if (Session["ReportName"] == "Employee")
            {
                // Starts empty and is set on every path below, either to the stored list or to 0
                // when that list is empty or missing.
                string Branchid = "";
                // A missing Branch_per is written back as "0", so later reads in this session find
                // a value.
                if (Session["Branch_per"] != null)
                {
                    // A stored list such as 3,7 passes SqlDigits unchanged and becomes IN(3,7); an
                    // empty string falls back to 0 just below, as in the Branch report.
                    Branchid = Session["Branch_per"].ToString();
                    if (Branchid.Length == 0)
                    {
                        Branchid = "0";
                    }

                }
                else
                {
                    Session["Branch_per"] = "0";
                    Branchid = "0";
                }
                // The inner joins drop any employee without a matching company, department,
                // designation, branch, time policy and shift row. The result is restricted to the
                // permitted branch ids.
                DataTable dt1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), @"   select a.PhoneNo as ShiftName ,empname,FatherName,EmpCode,CardNo,convert(char(10),DateofJoin,103) as DateofJoin,   convert(char(10),ShiftStartDate,103) as ShiftStartDate,  b.CompanyName,c.Dept_Name,d.Desig_Name,e.Branch_Name,f.OfficeTimePolicyName,  g.ShiftName,a.ShiftType,g.FirstOffDay,g.SecondOffDayType,g.SecondOffDay,g.SecondWeekOffDays  From dbo.mst_employee a,dbo.Mst_Company b,dbo.Mst_Department C,dbo.Mst_Designation d,dbo.Mst_Branch e,   dbo.Mst_EmpOfficeTime f,dbo.Mst_Shift g  where a.CompanyId=b.CompanyId and a.DeptId =c.DeptId and a.DesigId=d.DesigId  and a.branchid=e.BranchId and a.OTimePoliceId =f.OTimePoliceId and a.shiftid=g.ShiftId and a.branchid in(" + SqlDigits(Branchid, ",") + ") order by EmpCode   ");
                // DateofJoin and ShiftStartDate come out as style 103 text, dd/MM/yyyy, so the
                // rdlc receives strings, not dates; rows are ordered by EmpCode.
                DataSet ds1 = new DataSet();
                ds1.Tables.Add(dt1);
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetEmployeeReport", ds1.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/ReportEmployee.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }

            // The time-policy list uses the report folder and the dataset name
            // DataSetOfficeTomePolicy exactly as written, and the rdlc must declare that name.
            if (Session["ReportName"] == "Emptimepolicy")
            {
                DataTable dt1 = BusinessObject.Selectmst_employeeTimePolicyPrint();
                DataSet ds1 = new DataSet();
                ds1.Tables.Add(dt1);
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetOfficeTomePolicy", ds1.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReporOfficeTimePolicy.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }
  
            // This and the later date-driven reports read rptfrdt, and many also read rpttodt; a
            // missing value throws NullReferenceException on ToString before any data is fetched.
            if (Session["ReportName"] == "Dailyperfomence")
            {
                // Daily reports take their single date from rptfrdt. Its format must be whatever
                // the business object expects.
                DataTable dt1 = BusinessObject.Select_DailyPerformanceReportPrint(Session["rptfrdt"].ToString());
                DataSet ds1 = new DataSet();
                ds1.Tables.Add(dt1);
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("ReportDailyperfomenceDs1", ds1.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/ReportDailyperfomence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyAttendence")
            {
                // Only the business method and the dataset name differ from the performance report
                // above; this rdlc reads DataSetDailyAttendence.
                DataTable dt1 = BusinessObject.Select_DailyAttendenceReportPrint(Session["rptfrdt"].ToString());
                DataSet ds1 = new DataSet();
                ds1.Tables.Add(dt1);

                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetDailyAttendence", ds1.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/ReportDailyAttendence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }
            // Lists one day's IN1 and OUT2 for employees in Temp_EmpId, each split into a style
            // 103 date and a five-character HH:mm time; the six temp columns are fixed 't'
            // placeholders.
            if (Session["ReportName"] == "NytShiftReportWithDate")
            {

                // The date is matched as style 103 text (dd/MM/yyyy), so rptfrdt must be in that
                // exact form for any row to match.
                string str = "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,convert(char(10),IN1,103)as Datein,convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,103)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(varchar(10),t.dateoffice,103)='" + SqlText(Session["rptfrdt"].ToString()) + "' order by e.empcode,e.cardno   ";


                // Temp_EmpId in the join limits rows to employees placed in that table beforehand.
                // An empty table yields an empty report.
                DataTable dt1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), str);
                // DISTINCT drops rows that repeat on every selected column, so an employee id
                // listed more than once in Temp_EmpId still yields one line per distinct punch
                // pair.
                DataSet ds1 = new DataSet();
                ds1.Tables.Add(dt1);
                // The monthly night shift report binds the same DailyNytReportDataSet name, so
                // both rdlc files must declare it.
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("DailyNytReportDataSet", ds1.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/DailyNytReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MNytShiftReportWithDate")
            {
                // Style 101 gives MM/dd/yyyy text; it and the bounds are read back as datetime, so
                // BETWEEN compares dates, not strings.
                string str = "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,  convert(char(10),IN1,120)as Datein,convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,120)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)  And  convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101) " +
                        "order by e.empcode,e.cardno   ";


                // Employees are limited to those in Temp_EmpId, like the other attendance queries.
                DataTable dt1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), str);



                // Datein and DateOut use style 120, yyyy-mm-dd, here rather than the style 103 of
                // the daily version, so the two rdlc files receive differently formatted date
                // text.
                DataSet ds1 = new DataSet();
                ds1.Tables.Add(dt1);
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("DailyNytReportDataSet", ds1.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/MonthlyNytReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }

            // Instead of using the viewer, this entry sends the date range as an Excel download
            // built from a DataGrid; the viewer gets no data source.
            if (Session["ReportName"] == "MNytShiftReportWithDate1")
            {



                // The export's column headers are the SQL aliases, including spaces and "S.N.";
                // the DataGrid renders them as they stand.
                string str = "select  Distinct ROW_NUMBER() Over (Order by empcode) As [S.N.],e.empcode  'Emp ID',e.Empname as ' First Name' ,'' as 'Middle Name' ,'' as 'Last Name', convert(char(10),IN1,120) as 'Date Of Month',convert(char(5),IN1,108)as 'Arrival Time',convert(char(5),OUT2,108) as 'Departure Time',  dbo.convertTime(t.HOURSWORKED) AS 'Total working Hrs in a day' from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)  And  convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101) " +
                    "order by e.empcode   ";


                // ROW_NUMBER is computed before DISTINCT applies, so each row has its own S.N. and
                // DISTINCT cannot merge any rows; Middle Name and Last Name are empty strings on
                // every row.
                DataTable dt1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), str);



                DataSet ds1 = new DataSet();
                ds1.Tables.Add(dt1);
                // The grid is never added to the page's control tree and exists only to turn the
                // table into HTML; its columns come from the DataTable because AutoGenerateColumns
                // keeps its default of true.
                DataGrid gv = new DataGrid();


                gv.DataSource = dt1;
                // DataBind must run before rendering, or the grid renders without rows.
                gv.DataBind();

                // DateTime.Now.Date is formatted with the current culture, which can contain "/".
                // Those would break the attachment file name, so they are stripped.
                string filename = "BooksList-" + DateTime.Now.Date + ".xls";
                // Only "/" is removed; the time part and any other characters in the culture's
                // date text stay in the name.
                filename = filename.Replace("/", "");

                // Output buffered so far is discarded and buffering is turned on, so the response
                // holds only the style block and the grid HTML.
                Response.ClearContent();
                Response.Buffer = true;
                // The attachment disposition makes the browser save the body as a file with this
                // name instead of displaying it.
                Response.AddHeader("content-disposition", "attachment; filename=" + filename);
                // The HTML table is sent with an Excel MIME type, so the browser offers it as a
                // spreadsheet download.
                Response.ContentType = "application/vnd.ms-excel";
                // View state is not needed in a download response.
                this.EnableViewState = false;


                // The StringWriter collects the grid HTML in memory so that it can be written
                // after the style block.
                System.IO.StringWriter tw = new System.IO.StringWriter();
                System.Web.UI.HtmlTextWriter hw = new System.Web.UI.HtmlTextWriter(tw);
                // Bolding the header after DataBind still takes effect, because styles are applied
                // when the grid renders.
                gv.HeaderStyle.Font.Bold = true;
                // The grid is rendered directly without being placed in the page. Only its HTML is
                // captured in the writer.
                gv.RenderControl(hw);
                // Sets dotted borders and centred cell text for whatever program opens the file as
                // HTML.
                string style = @"<style> TABLE { border:dotted 1px #999; } TD { border:dotted 1px #D5D5D5; text-align:center } </style>";
                // Written first so the style rules come before the table they apply to.
                Response.Write(style);
                Response.Write(tw.ToString());
                // Response.End stops the request, so the page is not rendered and no later report
                // branch runs.
                Response.End();
                gv = null;

            }

            // The present report calls the business method whose name ends in 1, and the absent
            // report below calls the one without it; each gets the single rptfrdt date.
            if (Session["ReportName"] == "DailyPresent")
            {
                DataTable dt3 = BusinessObject.Select_DailyAbsetismReportPrint1(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt3);
               Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetDailyPresent", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/ReportDailyPresent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }

            // The key starts with a lower-case d and is compared as written, so case matters.
            if (Session["ReportName"] == "dailyAbsent")
            {
                DataTable dt3 = BusinessObject.Select_DailyAbsetismReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt3);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DailyAbsentReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/DailyAbsentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            // Lists every punch slot for one day for each employee in Temp_EmpId, joined to
            // department and designation; an employee without a designation row is dropped by the
            // join.
            if (Session["ReportName"] == "DailyPunhingreport")
            {
                // The connection string is trimmed before use here and in a few other branches.
                DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString().Trim(), @"SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime], Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], 

      Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks], Ta.STATUS AS Status, 

      dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], 

      dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],

      dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay], 

      Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, 
      dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate, 
      Ta.LEAVECODE as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,

      (Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as CompanyName,dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss,

      (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as Branch_Name,

      Ta.LUNCHLATEARRIVAL,ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED,des.Desig_name,Right(CONVERT(VARCHAR(5),Ta.punch1,108),7)    as temp1,Right(CONVERT(VARCHAR(5),Ta.punch2,108),7)    as temp2,Right(CONVERT(VARCHAR(5),Ta.punch3,108),7)    as temp3,Right(CONVERT(VARCHAR(5),Ta.punch4,108),7)    as temp4,
  Right(CONVERT(VARCHAR(5),Ta.Punch5,108),7) as punch5,Right(CONVERT(VARCHAR(5),Ta.Punch6,108),7) as punch6,Right(CONVERT(VARCHAR(5),Ta.Punch7,108),7) as punch7,Right(CONVERT(VARCHAR(5),Ta.Punch8,108),7) as punch8,Right(CONVERT(VARCHAR(5),Ta.Punch9,108),7) as punch9,

  Right(CONVERT(VARCHAR(5),Ta.Punch10,108),7) as punch10,Right(CONVERT(VARCHAR(5),Ta.Punch11,108),7) as punch11,Right(CONVERT(VARCHAR(5),Ta.Punch12,108),7) as punch12,
  Right(CONVERT(VARCHAR(5),Ta.Punch13,108),7) as punch13,Right(CONVERT(VARCHAR(5),Ta.Punch14,108),7) as punch14,Right(CONVERT(VARCHAR(5),Ta.Punch15,108),7) as punch15,Right(CONVERT(VARCHAR(5),Ta.Punch16,108),7) as punch16,Right(CONVERT(VARCHAR(5),Ta.Punch17,108),7) as punch17,
  Right(CONVERT(VARCHAR(5),Ta.Punch18,108),7) as punch18

FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,dbo.Mst_Designation des,dbo.Temp_EmpId e where 
      me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId and des.desigid=me.desigid and convert(varchar(10),ta.dateoffice,101)='" + SqlText(Session["rptfrdt"].ToString().Trim()) + "'");
                // The date is matched as style 101 text, MM/dd/yyyy with leading zeros, so rptfrdt
                // must be in that form. Time columns take VARCHAR(5) of style 108, HH:mm, and
                // Right(...,7) of a five-character string returns it whole, so 08:30 stays 08:30.
                // timeloss is the minutes between out1 and in2 less the scheduled lunch minutes:
                // 50 taken minus 45 scheduled gives 5, which dbo.convertTime then formats.
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                // Manual joins four flags with +, so under SQL Server's default null handling one
                // NULL flag makes the whole value NULL. The CompanyName and Branch_Name subqueries
                // give NULL when no row matches. The monthly punching report binds the same
                // dataset name.
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("AllinOutDataSet2", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/AllInoutReportNew.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyPunhingreport")
            {
                // Reorders a dd/MM/yyyy session date into MM/dd/yyyy by position: "ab/cd/efgh"
                // becomes "cd/ab/efgh". The input must be at least 10 characters, or Substring
                // throws ArgumentOutOfRangeException.
                string fromDate = Session["rptfrdt"].ToString().Substring(3, 2) + "/" + Session["rptfrdt"].ToString().Substring(0, 2) + "/" + Session["rptfrdt"].ToString().Substring(6, 4);
                // Only positions 0-1, 3-4 and 6-9 are read, so the characters at positions 2 and 5
                // can be any separator, and anything after position 9, such as a time part, is
                // dropped.
                string toDate = Session["rpttodt"].ToString().Substring(3, 2) + "/" + Session["rpttodt"].ToString().Substring(0, 2) + "/" + Session["rpttodt"].ToString().Substring(6, 4);


                // The rearranged from- and to-dates are spliced in at the positions of the
                // OTAmount and timeloss columns. The row filter itself still uses the raw session
                // dates against style 101, MM/dd/yyyy, both read as datetime.
                DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString().Trim(), "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime], Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks], Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], '" + SqlDigits(toDate, "/") + "' AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay], Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate, Ta.LEAVECODE as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as CompanyName,'" + SqlDigits(fromDate, "/") + "' as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as Branch_Name, Ta.LUNCHLATEARRIVAL,ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED,des.Desig_name,Right(CONVERT(VARCHAR(5),Ta.punch1,108),7)    as temp1,Right(CONVERT(VARCHAR(5),Ta.punch2,108),7)    as temp2,Right(CONVERT(VARCHAR(5),Ta.punch3,108),7)    as temp3,Right(CONVERT(VARCHAR(5),Ta.punch4,108),7)    as temp4,Right(CONVERT(VARCHAR(5),Ta.Punch5,108),7) as punch5,Right(CONVERT(VARCHAR(5),Ta.Punch6,108),7) as punch6,Right(CONVERT(VARCHAR(5),Ta.Punch7,108),7) as punch7,Right(CONVERT(VARCHAR(5),Ta.Punch8,108),7) as punch8,Right(CONVERT(VARCHAR(5),Ta.Punch9,108),7) as punch9,Right(CONVERT(VARCHAR(5),Ta.Punch10,108),7) as punch10,Right(CONVERT(VARCHAR(5),Ta.Punch11,108),7) as punch11,Right(CONVERT(VARCHAR(5),Ta.Punch12,108),7) as punch12,Right(CONVERT(VARCHAR(5),Ta.Punch13,108),7) as punch13,Right(CONVERT(VARCHAR(5),Ta.Punch14,108),7) as punch14,Right(CONVERT(VARCHAR(5),Ta.Punch15,108),7) as punch15,Right(CONVERT(VARCHAR(5),Ta.Punch16,108),7) as punch16,Right(CONVERT(VARCHAR(5),Ta.Punch17,108),7) as punch17,Right(CONVERT(VARCHAR(5),Ta.Punch18,108),7) as punch18 FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,dbo.Mst_Designation des,dbo.Temp_EmpId e where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId and des.desigid=me.desigid and convert(datetime,convert(varchar(10),ta.dateoffice,101),101) between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString().Trim()) + "',101)  and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)  order by  dateoffice");

                // Rows are ordered by dateoffice alone, so lines for different employees on the
                // same day come in no fixed order among themselves.
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("AllinOutDataSet2", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/AllInoutReportNewMonthly.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }

            // Raw machine punches for the range, with the branch name shown as Location. Unlike
            // most attendance reports there is no Temp_EmpId join, so every employee whose card
            // punched in the range appears.
            if (Session["ReportName"] == "Accessreportwithlocation")
            {
                // Punches are joined to employees by card number, not employee id. Rows are
                // ordered by employee code, then punch time.
                string ss = @"select  t.MachineNo,Branch_name as Location,Empcode,empname as EmployeeName,convert(char(10),punchdatetime,103) as 'Visit-Date',convert(char(5),punchdatetime,108) as 'Visit-Time' from  tran_machinerawpunch t
, mst_employee e, mst_machineType1 m ,mst_branch B where t.cardno=e.cardno and e.branchid=B.branchid    And  m.machineno=t.machineno
and  convert(datetime,convert(varchar(10),punchdatetime,101),101)  Between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101) And   convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101) Order by Empcode , punchdatetime";
                // The join to mst_machineType1 on machine number drops punches from machines not
                // listed there; the range reads style 101, so both session dates must be
                // MM/dd/yyyy.
                DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString().Trim(), ss);
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DailypunchingDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/AccessReportwithlocation.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }

            // The overtime detail entry and the summary entry below make the same business call
            // with rptfrdt; they differ only in dataset name and rdlc.
            if (Session["ReportName"] == "DailyOverTime")
            {
                DataTable dt = BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetDaily_ot_Time", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportDaily_ot_Time.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            // Same rows as DailyOverTime, bound as DataSetDailyOT for the summary layout.
            if (Session["ReportName"] == "Dailyovertimesummay")
            {
                DataTable dt = BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetDailyOT", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportDailyOTSummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            // The rows are passed through unchanged, so any per-department totals come from the
            // business call or the rdlc.
            if (Session["ReportName"] == "DailyDepartmentwisesummary")
            {
                DataTable dt = BusinessObject.Select_DailyDeptwiseReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetDailyDepartmentwisesummary", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/ReportDailyDepartmentwisesummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyLateArrival")
            {
                // Late arrivals and the early departures below follow the same single-date
                // pattern, each with its own business method.
                DataTable dt3 = BusinessObject.Select_DailyLateArrival(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt3);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetDailyLateArrival", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/ReportDailyLateArrival.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyEarlyDeparture")
            {
                DataTable dt3 = BusinessObject.Select_DailyEarlyDeparture(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt3);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("DataSetDailyEarlyDeparture", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/ReportDailyEarlyDeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "AllIn_OutReport")
            {
                // The procedure is run as a text command, with the date passed as a quoted literal
                // argument.
                DataTable dt1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Seelct_In_Out_Table_Print  '" + SqlText(Session["rptfrdt"].ToString()) + "'");
                // The procedure name is Seelct_In_Out_Table_Print exactly as written; the escaped
                // date is its only argument.
                DataSet ds1 = new DataSet();
                ds1.Tables.Add(dt1);
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("DailyAll_InOutReportDataSet", ds1.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/DailyAll_InOutReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "OutDutyReport")
            {
                // The from-date is passed twice, making this a one-day range. The third argument
                // is passed through unchanged to the business object.
                DataTable dt5 = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 3);
                // The DataTable is given to the data source directly, with no wrapping DataSet.
                // Both forms are accepted.
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("TeaDailyReportDataSet", dt5);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/OutDutyDailyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            // Break times for one day from BreakDetails, limited to Temp_EmpId employees and
            // joined to department, designation, company and branch, so an employee missing any of
            // those rows is left out.
            if (Session["ReportName"] == "LunchReport")
            {
                // Qry15 holds the connection string, which is passed as the first argument of
                // ExecuteTextDataTable.
                string Qry15 = HttpContext.Current.Session["con"].ToString();
                // fromDate and todate are both filled from rptfrdt, so the report shows the same
                // date twice. Break durations are cut from a style 120 string, characters 12 to
                // 16, which gives the HH:mm part of the time difference. For example, a 45-minute
                // break becomes 00:45.
                string ss = "select Empname,e.empid,e.cardno,e.empname,b.shiftcode,branch_name,companyname,dept_name,desig_name ,convert(char(10),dateoffice,103) as dateoffice, '" + SqlText(Session["rptfrdt"].ToString()) + "' as fromDate,'" + SqlText(Session["rptfrdt"].ToString()) + "' as todate,CONVERT(char(5),Break1in,108) as Break1in,CONVERT(char(5),Break1out,108) as Break1out,CONVERT(char(5),Break2in,108) as Brach2in,CONVERT(char(5),Break2out,108) as Break1out,SUBSTRING(CONVERT(VARCHAR(20),(Break1out - Break1in),120),12,5)AS dur1, SUBSTRING(CONVERT(VARCHAR(20),(Break2out - Break2in),120),12,5)AS dur2,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from BreakDetails  b , mst_employee e ,temp_empid t,mst_department dept,mst_designation des, mst_company c,mst_branch b1 where e.empid=b.empid   and t.empid=e.empid and e.deptid=dept.deptid and e.desigid=des.desigid and e.companyid=c.companyid and e.branchid=b1.branchid and convert(char(10),dateoffice,101)='" + SqlText(Session["rptfrdt"].ToString()) + "'";
                // The row filter compares style 101 text, MM/dd/yyyy, with rptfrdt, so the date
                // must be in that form; the same text also appears in the fromDate and todate
                // columns.
                DataTable dt1 = Database.ExecuteTextDataTable(Qry15, ss);
                // The table goes straight into the data source, as in the tea and out-duty
                // reports.
                Microsoft.Reporting.WebForms.ReportDataSource rds1rrr = new Microsoft.Reporting.WebForms.ReportDataSource("NewBreakWiseReportDataSet", dt1);
                ReportViewer1.LocalReport.ReportPath = "Report/NewBreakWiseReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1rrr);
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "TearReport")
            {
                // The tea reports pass 1 and the out-duty reports pass 3 as the third argument.
                // All four bind the rows as TeaDailyReportDataSet, each with its own rdlc.
                DataTable dt5 = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 1);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("TeaDailyReportDataSet", dt5);
                ReportViewer1.LocalReport.ReportPath = "Report/TeaDailyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyTeaReport")
            {
                // The monthly variant passes the from- and to-dates as a range with the same third
                // argument as the daily tea report.
                DataTable dt5 = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 1);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("TeaDailyReportDataSet", dt5);
                ReportViewer1.LocalReport.ReportPath = "Report/TeaMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyOutDutyReport")
            {
                // Monthly counterpart of OutDutyReport: the range runs from rptfrdt to rpttodt
                // with the same third argument, 3.
                DataTable dt5 = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 3);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("TeaDailyReportDataSet", dt5);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/OutDutyMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            // Monthly version of the lunch report: the same columns, a datetime range filter in
            // place of a single text date, and rows ordered by dateoffice.
            if (Session["ReportName"] == "MonthlyLunchReport")
            {
                string Qry15 = HttpContext.Current.Session["con"].ToString();
                // As in the daily lunch report, both header dates come from rptfrdt. Only the row
                // filter uses the to-date.
                string ss = "select Empname,e.empid,e.cardno,e.empname,b.shiftcode,branch_name,companyname,dept_name,desig_name ,convert(char(10),dateoffice,103) as dateoffice, '" + SqlText(Session["rptfrdt"].ToString()) + "' as fromDate,'" + SqlText(Session["rptfrdt"].ToString()) + "' as todate,CONVERT(char(5),Break1in,108) as Break1in,CONVERT(char(5),Break1out,108) as Break1out,CONVERT(char(5),Break2in,108) as Brach2in,CONVERT(char(5),Break2out,108) as Break1out,SUBSTRING(CONVERT(VARCHAR(20),(Break1out - Break1in),120),12,5)AS dur1, SUBSTRING(CONVERT(VARCHAR(20),(Break2out - Break2in),120),12,5)AS dur2,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from BreakDetails  b , mst_employee e ,temp_empid t,mst_department dept,mst_designation des, mst_company c,mst_branch b1 where e.empid=b.empid   and t.empid=e.empid and e.deptid=dept.deptid and e.desigid=des.desigid and e.companyid=c.companyid and e.branchid=b1.branchid and convert(datetime,convert(char(10),dateoffice,101),101) BETWEEN convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)  AND convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101) ORDER BY  dateoffice";
                DataTable dt1 = Database.ExecuteTextDataTable(Qry15, ss);
                Microsoft.Reporting.WebForms.ReportDataSource rds1rrr = new Microsoft.Reporting.WebForms.ReportDataSource("NewBreakWiseReportDataSet", dt1);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/monthlyNewBreakWiseReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1rrr);
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "Dailymanualpunch")
            {
                // The daily manual punch reuses the monthly query and rdlc, with the from-date
                // given as both ends.
                DataTable dt4 = BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                // The daily manual punch shares MonthlyManualPunchDs and its rdlc with the monthly
                // entry further down.
                Microsoft.Reporting.WebForms.ReportDataSource rds1r = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlyManualPunchDs", dt4);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/MonthlyManualPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1r);
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "DailyManualrawData")
            {
                // Machine punches for one day: rptfrdt is passed as both ends of the range.
                DataTable dt1 = BusinessObject.Select_DailyMachinePunch(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                DataSet ds1 = new DataSet();
                ds1.Tables.Add(dt1);
                Microsoft.Reporting.WebForms.ReportDataSource rds1rrr = new Microsoft.Reporting.WebForms.ReportDataSource("DailyMachinePunchDs", ds1.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportDailyMachinePunch.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1rrr);
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "DailyMissPunch")
            {
                // Missing punches for the single rptfrdt date, bound as DailyMissingPunchDs.
                DataTable dt2 = BusinessObject.Select_DailyMissPunch(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt2);
                Microsoft.Reporting.WebForms.ReportDataSource rds1r = new Microsoft.Reporting.WebForms.ReportDataSource("DailyMissingPunchDs", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/DailyMissingPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1r);
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "Monthlymainperformencenewfile")
            {
                // The "Single" variant below takes the same inputs but calls a different business
                // method and rdlc.
                DataTable dt18 = BusinessObject.Select_monthlysubAttendenceReportPrintBravonia(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                // Both variants bind the same dataset name, so both rdlc files must declare
                // Select_MonthlySubPerformanceReport_BravoniaDD.
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", dt18);
                ReportViewer1.LocalReport.ReportPath = "Report_Norwegian/Select_MonthlySubPerformanceReport_BravoniaNN.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlymainperformencenewfileSingle")
            {
                DataTable dt18 = BusinessObject.Select_monthlysubAttendenceReportPrintBravoniaSingle(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", dt18);
                ReportViewer1.LocalReport.ReportPath = "Report_Norwegian/Select_MonthlySubPerformanceReport_BravoniaNNSingle.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlymainattendence")
            {
                // Reorders a yyyy-MM-dd style session date into MM/dd/yyyy by position:
                // "abcd-ef-gh" becomes "ef/gh/abcd". The input needs at least 10 characters or
                // Substring throws.
                string frmDt = Session["rptfrdt"].ToString().Substring(5, 2) + "/" + Session["rptfrdt"].ToString().Substring(8, 2) + "/" + Session["rptfrdt"].ToString().Substring(0, 4);
                string Tdt = frmDt;
                // Tdt is first set to frmDt and then always overwritten here, so the from-date
                // value never survives into Tdt.
                Tdt = Session["rpttodt"].ToString().Substring(5, 2) + "/" + Session["rpttodt"].ToString().Substring(8, 2) + "/" + Session["rpttodt"].ToString().Substring(0, 4);
                DataTable dt8 = null;
                // Qry8 is the connection string, not SQL text.
                string Qry8 = HttpContext.Current.Session["con"].ToString();
                // The year filter spans the first four characters of the raw from- and to-dates,
                // so those session values must start with the year. Only digits are kept from
                // those four characters.
                string ss = "SELECT   me.EmpCode   AS PayCode,me.Empname, dept.Dept_name, ta.presentvalue,Ta.OTDuration as OverTime, ta.absentvalue,ta.leaveValue as Leave,Ta.SHIFTATTENDED AS Shift,ta.HoursWorked as Hours_Worked,Holiday_Value as Holiday, Wo_Value as WO,Right(CONVERT(VARCHAR(20),Ta.SHIFTSTARTTIME,100),7) AS [ShiftStartTime],  Ta.IN1 AS [InTime], Ta.OUT2 AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],BSalary,Ta.STATUS AS Status,  dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival],Ta.LATEARRIVAL as [Clatearrival], dbo.convertTime(Ta.OTDURATION) AS [OTDuration1],ta.otduration as [cotduration],Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival],Ta.EARLYARRIVAL  as [earlyarrival1],dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], ta.earlydeparture as [cearlydeparture],dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLunchHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],  ta.dateoffice  as PerformanceDate, Ta.LEAVECODE as Leave1 , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,dbo.convertTime(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME)) as BreakTime,dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, Ta.LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL ,ta.LEAVEVALUE as Cleave,ta.ABSENTVALUE as CAbsent,ta.presentvalue as Cpresent,(select count(*) from  Temp_EmpId) as TotalEmp , Day(dateoffice) as Days,isnull(Right(CONVERT(VARCHAR(5),Ta.IN1,108),7),'') AS [InTime1] , Ta.OUT2 AS OutTime1,Branch_Name ,c.CompanyNAme,c.address as CompanyAddress,convert(char(10),'" + SqlText(frmDt) + "',103) as temp1,convert(char(10),'" + SqlText(Tdt) + "',103) as temp2,left(DATENAME(dw,dateoffice),3)  as temp3,'t1' as temp4,'t1' as temp5,'t1' as temp6 FROM dbo.Tran_Attendance AS Ta , dbo.Mst_Employee AS me, dbo.Mst_Department DEPT,Temp_EmpId as e, Mst_Branch as  b,Mst_Company as c WHERE me.empid =ta.empid and  me.empid =e.empid and me.deptid =dept.deptid and  convert(datetime,convert(varchar,ta.dateoffice,101),101) between convert(datetime,'" + SqlText(frmDt) + "',101) and  convert(datetime,'" + SqlText(Tdt) + "',101)  And  me.Branchid=b.branchID And me.CompanyId=c.CompanyID  and  year(dateoffice) between " + SqlDigits(Session["rptfrdt"].ToString().Substring(0, 4), "") + " and " + SqlDigits(Session["rpttodt"].ToString().Substring(0, 4), "") + " order By me.empid,ta.dateoffice  ";
                // Besides attendance columns, each row carries TotalEmp, the count of all
                // Temp_EmpId rows repeated on every line; Days, the day of the month; and temp3,
                // the first three letters of the weekday name. temp1 and temp2 are the rearranged
                // MM/dd/yyyy strings. Converting a string literal to char(10) keeps its text, so
                // style 103 has no effect on them. Rows are ordered by employee id, then date.
                dt8 = Database.ExecuteTextDataTable(Qry8, ss);

                // This branch adds the data source without calling Refresh. Unlike the other
                // branches, it relies on the viewer's own first render.
                Microsoft.Reporting.WebForms.ReportDataSource rds4 = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlyPerformanceReportDataSet", dt8);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/MonthlyAttendanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds4);

            }
            if (Session["ReportName"] == "Monthlymainperformence")
            {
                // Select_monthlysubAttendenceReportPrint feeds five reports in this method. Four
                // bind it as MonthlyPerformanceReportDataSet and the salary statement binds it as
                // SalaryReportDataSet, so the rdlc alone decides each layout.
                DataTable dt18 = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlyPerformanceReportDataSet", dt18);
                ReportViewer1.LocalReport.ReportPath = "Report_Norwegian/MonthlyPerformanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdVerticalPerformance")
            {
                DataTable dt18 = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlyPerformanceReportDataSet", dt18);
                // Same rows and dataset name as the monthly performance report, laid out by the
                // vertical rdlc in the report folder.
                ReportViewer1.LocalReport.ReportPath = "report/VerticalMonthlyPerformanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlyform25")
            {
                DataTable dt18 = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlyPerformanceReportDataSet", dt18);
                // Form25 also reuses the monthly performance rows under the same dataset name.
                ReportViewer1.LocalReport.ReportPath = "report/Form25.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }


            if (Session["ReportName"] == "Monthlymainovertimesummary")
            {
                DataTable dt28 = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds9 = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlyPerformanceReportDataSet", dt28);
                // The overtime summary is another layout over the same monthly rows.
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/MonthlyPerformanceotReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds9);
                ReportViewer1.LocalReport.Refresh();
            }


            if (Session["ReportName"] == "E-StatffWorkingDurationreport")
            {
                // The third argument is "2" here and "1" in the W-Statff report. Both use the same
                // rdlc and dataset name.
                DataTable dt = BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), "2");
                // ReportSubMonthlyperformenceDataSet is the name both staff reports bind, matching
                // their shared rdlc.
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("ReportSubMonthlyperformenceDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "report/Report_exe_Staff_monthlyperformence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "W-StatffWorkingDurationreport")
            {
                DataTable dt = BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), "1");
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("ReportSubMonthlyperformenceDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "report/Report_exe_Staff_monthlyperformence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "monthlymainpresentreport")
            {
                // The DataTable's name is set before binding. The data source name passed in, not
                // the table name, is what the rdlc matches.
                DataTable dt100rr = BusinessObject.Select_MonthlyPersentReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                dt100rr.TableName = "ss";
                Microsoft.Reporting.WebForms.ReportDataSource rds000rrr = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlyPerformanceReportDataSet", dt100rr);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/ReportMonthlyPresent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds000rrr);
                ReportViewer1.LocalReport.Refresh();
            }
            // The absent report mirrors the present report: its own business call, the table name
            // ss, and the shared MonthlyPerformanceReportDataSet name.
            if (Session["ReportName"] == "monthlymainabsentreport")
            {
                DataTable dt110 = BusinessObject.Select_MonthlyAbsentReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                dt110.TableName = "ss";
                Microsoft.Reporting.WebForms.ReportDataSource rds0001 = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlyPerformanceReportDataSet", dt110);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/ReportMonthlyAbsent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds0001);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlymainearlydeparture")
            {
                // Early departures for the range, bound as ReportsubmonthlyearlydepartureDataSet.
                DataTable dtss2 = BusinessObject.Select_MonthlyEarlydeparture(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rdsss2 = new Microsoft.Reporting.WebForms.ReportDataSource("ReportsubmonthlyearlydepartureDataSet", dtss2);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/Reportsubmonthlyearlydeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdsss2);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "monthlymainlatearrival")
            {
                // Late arrivals for the range come from Select_latearrival and bind as
                // ReportsubmonthlylatearrivalDataSet.
                DataTable dttt2 = BusinessObject.Select_latearrival(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("ReportsubmonthlylatearrivalDataSet", dttt2);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/Reportsubmonthlylatearrival.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();


            }

            if (Session["ReportName"] == "OptEmpwiseinExcel")
            {

                // Both ends of the range come from the from-date, so the export covers a single
                // day. Removing the slashes is meant to match style 112, which is yyyyMMdd. That
                // only works when the session date is already in year/month/day order, e.g.
                // "abcd/ef/gh" becomes "abcdefgh".
                string CQry456 = Session["rptfrdt"].ToString().Replace("/", "");
                // Built the same way as CQry456, so BETWEEN gets the same value on both sides and
                // acts as an equality test.
                string CQry4 = Session["rptfrdt"].ToString().Replace("/", "");

                // Qry5 holds the connection string.
                string Qry5 = HttpContext.Current.Session["con"].ToString();
                // Status reads Present only for P; any other code, NULL included, shows Absent.
                // Shift is cut to its first three characters by char(3), and the quoted aliases
                // become the Excel column headers.
                string ss = "SELECT   convert(varchar,ta.dateoffice,103) as Date, me.EmpCode AS 'Employee Code',  me.EmpName AS 'Employee Name',dept_name as Department ,convert(char(3),Ta.SHIFTATTENDED) AS Shift,  Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime],dbo.convertTime(Ta.HOURSWORKED) AS Duration,dbo.convertTime(Ta.LATEARRIVAL) AS 'Late By', dbo.convertTime(Ta.EARLYDEPARTURE) as 'Early By',CASE WHEN ta.Status='P' THEN 'Present' ELSE 'Absent' END  as Status ,dbo.convertTime(Ta.OTDURATION) AS Overtime FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e  where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between '" + SqlText(CQry456) + "' and '" + SqlText(CQry4) + "' ";


                DataTable dt4 = Database.ExecuteTextDataTable(Qry5, ss);
                DataSet ds = new DataSet();
                // The file is only sent when rows exist. With no rows, the request falls through
                // and the normal page renders with an empty viewer.
                if (dt4.Rows.Count > 0)
                {

                    string excelName, excelString;
                    // The attachment name is fixed, so every download of this export is offered as
                    // EmployeeLIst.xls.
                    excelName = "EmployeeLIst.xls";
                    System.IO.StringWriter stringWrite1r1 = new System.IO.StringWriter();
                    System.Web.UI.HtmlTextWriter htmlWrite = new System.Web.UI.HtmlTextWriter(stringWrite1r1);
                    // Built like the earlier export grid but without header styling; it is only
                    // rendered, never added to the page.
                    System.Web.UI.WebControls.DataGrid DataGrd = new System.Web.UI.WebControls.DataGrid();
                    DataGrd.DataSource = dt4;
                    DataGrd.DataBind();
                    DataGrd.RenderControl(htmlWrite);
                    Response.ContentType = "application/vnd.ms-excel";
                    Response.AppendHeader("Content-Disposition", "attachment; filename=" + excelName);
                    this.EnableViewState = false;
                    // Unlike the earlier export, no style block is written, so only the grid
                    // markup is sent.
                    Response.Write(stringWrite1r1.ToString());
                    // Response.End ends the request here, so nothing after this point runs for
                    // this request.
                    Response.End();
                }



            }



            if (Session["ReportName"] == "DailyEmpDateWiseSummary")
            {

                // Both bounds come from the from-date, so this is a one-day range. With the
                // slashes removed, the value is compared as yyyyMMdd text, so the session value
                // must be in year/month/day order.
                string CQry45 = Session["rptfrdt"].ToString().Replace("/", "");
                // A second copy of the same bound, giving a one-day range as in the Excel export
                // above.
                string CQry42 = Session["rptfrdt"].ToString().Replace("/", "");

                string Qry5 = HttpContext.Current.Session["con"].ToString();
                // Some aliases carry other data: Leave holds the company id, BreakTime the company
                // name and LUNCHEARLYDEPARTURE the branch name, so the rdlc reads those values
                // under these names. OTDuration becomes 0 when null.
                string ss = "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime],   Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],   Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture],   dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],isnull(Ta.OTDURATION,0) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],    Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate,  me.companyId as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as BreakTime,  dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL,  ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED  FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e  where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between '" + SqlText(CQry45) + "' and '" + SqlText(CQry42) + "' ";
                DataTable dt4 = Database.ExecuteTextDataTable(Qry5, ss);
                DataSet ds = new DataSet();
                ds.Tables.Add(dt4);
                // The dataset name is ReportDailyperfomenceDs1, as in the daily performance
                // report, but the rdlc here is MonthlyDateWiseSummary.
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("ReportDailyperfomenceDs1", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/MonthlyDateWiseSummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();


            }

            if (Session["ReportName"] == "MonthlyOvertimeReport")
            {
                // Monthly overtime rows for the range bind as MonthlyOvertimeDataSet, with the
                // rdlc in the report folder.
                DataTable dt1 = BusinessObject.Select_monthlyovertimeReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlyOvertimeDataSet", dt1);
                ReportViewer1.LocalReport.ReportPath = "report/MonthlyOvertimeReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyMissPunch")
            {
                DataTable dt1111 = BusinessObject.Select_MonthlyMissPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("MonthyMissPunchDs", dt1111);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/MonthyMissPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyManualPunch")
            {
                DataTable dt111 = BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                // Shares MonthlyManualPunchDs and the rdlc with the daily manual punch entry.
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlyManualPunchDs", dt111);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/MonthlyManualPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyMachinePunch")
            {
                // Query is the connection string, not SQL text.
                string Query = HttpContext.Current.Session["con"].ToString();
                // The range reads style 101 as datetime, so both session dates must be
                // MM/dd/yyyy strings.
                string ss = "Select ta.Tran_MachineRawPunchId,b.EmpName,b.CardNo,convert(varchar,ta.punchdatetime,103) as [PunchDate],convert(varchar(5),ta.punchdatetime,108)  as P_Day ,  ta.isManual,b.EmpCode as Paycode,ta.MachineNo  From Tran_MachineRawPunch ta ,Mst_Employee b where  b.empid in(select empid from Temp_EmpId) and  b.cardno=ta.cardno  and convert(datetime,convert(varchar,ta.punchdatetime,101),101)  between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)   and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)   Order By  ta.punchdatetime  ";


                // Employees are picked by the Temp_EmpId subquery and matched to punches by card
                // number; rows come back ordered by punch time across all employees, not grouped
                // by employee.
                DataTable dtr = Database.ExecuteTextDataTable(Query, ss);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlyMachinePunchDs", dtr);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/MonthlyMachinePunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();


            }
            if (Session["ReportName"] == "Select_LeaveDetail")
            {

                // Both arguments are rptfrdt, so the leave detail covers one day; the monthly
                // version below passes rpttodt as the second argument.
                DataTable dt1 = BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("Select_LeaveDetailReportDataSet", dt1);
                ReportViewer1.LocalReport.ReportPath = "Report/Select_LeaveDetailReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdMonthlyLeaveDetails")
            {

                DataTable dt1 = BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("Select_LeaveDetailReportDataSet", dt1);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/Monthly_LeaveDetailReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }


            if (Session["ReportName"] == "YearlyAbsent")
            {

                // The year goes to the absent and present calls as text, while the leave balance
                // call below converts it to an integer first.
                DataTable dt1 = BusinessObject.Select_YearlyAbsentReport(Session["Year"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("YearlyAbsentDataSet", dt1);
                ReportViewer1.LocalReport.ReportPath = "Report/YearlyAbsentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "Select_YearlyLeaveBal")
            {

                // The year must parse as an integer, or Convert.ToInt32 throws FormatException
                // before any query runs.
                DataTable dt1 = BusinessObject.Select_YearlyLeaveBal(Convert.ToInt32(Session["Year"].ToString()));
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("YearlyLeave_BalReportDataSet", dt1);
                ReportViewer1.LocalReport.ReportPath = "Report/YearlyLeave_BalReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "YearlyPresent")
            {

                DataTable dt1 = BusinessObject.Select_YearlyPresentReport(Session["Year"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("YearlyPresentDataSet", dt1);
                ReportViewer1.LocalReport.ReportPath = "Report/YearlyPresentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyStatement")
            {
                // The salary statement reuses the monthly attendance rows under
                // SalaryReportDataSet.
                DataTable dt1 = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("SalaryReportDataSet", dt1);
                ReportViewer1.LocalReport.ReportPath = "Report/SalaryReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdEsi")
            {
                // Salary reports read rptfrdt and rpttodt as whole numbers, not dates. Non-numeric
                // values throw FormatException.
                DataTable dt1 = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("SalaryMonthlyStatementDataSet", dt1);
                ReportViewer1.LocalReport.ReportPath = "Report/ESIReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Overtime")
            {
                // Same paid-salary call as RdEsi. RdEsi, Overtime and RdPfStatement all bind it as
                // SalaryMonthlyStatementDataSet and differ only in rdlc.
                DataTable dt1 = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("SalaryMonthlyStatementDataSet", dt1);
                ReportViewer1.LocalReport.ReportPath = "Report/OtSalaryReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdPfStatement")
            {
                DataTable dt1 = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("SalaryMonthlyStatementDataSet", dt1);
                ReportViewer1.LocalReport.ReportPath = "Report/PfStatementReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdMonthlyStatement")
            {
                // The statement and pay slip entries bind the same call as
                // MonthlySalaryStatementsDataSet, with rdlc files under SalaryReports or
                // SalaryReports_Norwegian.
                DataTable dt1 = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlySalaryStatementsDataSet", dt1);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports/MonthlySalaryStatements.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdMonthlyStatement1")
            {
                DataTable dt1 = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlySalaryStatementsDataSet", dt1);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports/MonthlySalaryStatements1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Rdpayslip")
            {
                DataTable dt1 = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlySalaryStatementsDataSet", dt1);
                // Pay slips use the SalaryReports_Norwegian folder; the V variant below differs
                // only in its rdlc.
                ReportViewer1.LocalReport.ReportPath = "SalaryReports_Norwegian/Monthly_PaySlip.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdpayslipV")
            {
                DataTable dt1 = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlySalaryStatementsDataSet", dt1);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports_Norwegian/Monthly_PaySlipV.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RDTdsDetailsReport")
            {
                // The tax report reads the FYear and TYear session values, which must parse as
                // integers.
                DataTable dt1 = BusinessObject.Select_TDSReport_Print(Convert.ToInt32(Session["FYear"].ToString()), Convert.ToInt32(Session["TYear"].ToString()));
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("TdsDetailsReportDataSet", dt1);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports/TdsDetailsReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.LocalReport.Refresh();
            }


            if (Session["ReportName"] == "OptLeaveTran")
            {
                // The range reads style 103 (dd/MM/yyyy) as datetime on both sides of BETWEEN. The
                // year filter spans the session "year" value to the to-date's year, with only
                // their digits kept.
                string ss = "Select Convert(char(10),T.dateOffice,103) as DateOffice, E.Empcode as DeptId,E.EmpName,D.Dept_Name,L.LTypeCode + ' / '+ CONVERT(varchar(10), t.LeaveValue) as LTypeCode ,l.LTypeName,    C.CompanyName,B.Branch_Name   from Tran_Attendance T,Mst_Employee E,Mst_LeaveType L,Mst_Department D,Mst_Company C,Mst_Branch B,Temp_EmpId T1    WHere T.EmpId=E.EmpId and T.LeaveCode=l.LTypeCode   ANd E.DeptId=D.DeptId and    C.companyId=E.CompanyId and b.BranchId=E.BranchId  and T.EmpId=T1.EmpId      and year(t.dateoffice) between " + SqlDigits(Session["year"].ToString(), "") + " and " + SqlDigits(Session["rpttodt"].ToString().Substring(6, 4), "") + "   and convert(datetime,Convert(char(10),T.dateOffice,103),103)  Between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',103) and  convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',103)  ";
                // Substring(6, 4) needs an rpttodt of at least 10 characters, or it throws before
                // the query runs. Leave shows as code and value joined with " / ", so code X with
                // value V reads "X / V". The join to Mst_LeaveType keeps only days whose leave
                // code exists there.
                DataTable dt4 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), ss);
                Microsoft.Reporting.WebForms.ReportDataSource rds1rrr = new Microsoft.Reporting.WebForms.ReportDataSource("Monthly_Leave_TransactionDataSet", dt4);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/Monthly_Leave_Transaction.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1rrr);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "YearlyLeaveBalance")
            {
                // The first four characters of the from-date are used as the year, both for the
                // leave opening year and for summing consumed leave. After filtering, they are
                // inlined unquoted as a number. If they hold no digits, the SQL gets an empty
                // number.
                string cmonth = SqlDigits(Session["rptfrdt"].ToString().Substring(0, 4), "");




                // Query is the connection string.
                string Query = HttpContext.Current.Session["con"].ToString();
                // Balance is the opening balance minus the leave consumed in that year, with a sum
                // of no rows treated as 0. For example, opening 12 with 5 consumed gives 7. Rows
                // with an empty leave type code are excluded.
                string ss = "Select Distinct  Emp.EmpCode ,emp.CardNo,emp.EmpName  ,m.Opening,(select isnull(sum(LeaveValue),0) as TotalConsume from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=" + cmonth + ") as Consume,m.Opening-(select isnull(sum(LeaveValue),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=" + cmonth + ") as Balance, m.LTypeCode as Leave ,b.Branch_Name,c.CompanyName,d.Dept_Name ,desig.Desig_Name, 'temp1' as temp1,'Temp2' as temp2 ,'Temp3' as temp3,'temp4' as temp4 from  Mst_LeaveOpening m  ,Mst_Employee Emp,Mst_Branch b,Mst_company c, Mst_Department d ,Mst_Designation desig, temp_empid tt  where  YearNo=" + cmonth + "  ANd m.LTypeCode<>'' and  Emp.BranchId=b.BranchId and emp.companyid=c.companyid and emp.DeptId=d.DeptId  and emp.DesigId=desig.desigid  And m.empid=emp.EmpId   and m.empid=tt.empid ";
                // DISTINCT folds rows that match on every column; the joins keep only employees in
                // Temp_EmpId that have branch, company, department and designation rows.
                DataTable dt1r = Database.ExecuteTextDataTable(Query, ss);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("YearlyLeaveBalanceReportDataSet", dt1r);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/YearlyLeaveBalanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "DailyRdPerformancewithLeave")
            {
                // This daily entry calls MonthlyPerformanceWithLeaveReport with both rptfrdt and
                // rpttodt, so its span is whatever range the caller stored.
                DataTable dt1r = BusinessObject.MonthlyPerformanceWithLeaveReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("MonthlyPerformanceLeaveReportDataSet", dt1r);
                ReportViewer1.LocalReport.ReportPath = "report_Norwegian/DailyPerformanceLeaveReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "MonthlyBreakwisePerformance")
            {
                string Query = HttpContext.Current.Session["con"].ToString();
                // The procedure takes the from- and to-dates as two quoted arguments. The daily
                // variant below passes the from-date twice.
                string ss = " Select_BreakReport_Print   '" + SqlText(Session["rptfrdt"].ToString()) + "','" + SqlText(Session["rpttodt"].ToString()) + "'";
                // The procedure is Select_BreakReport_Print, sent as command text with its two
                // quoted dates.
                DataTable dtr = Database.ExecuteTextDataTable(Query, ss);
                DataSet ds = new DataSet();
                ds.Tables.Add(dtr);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("BreaksReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/BreaksReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();


            }
            if (Session["ReportName"] == "BreakwisePerformance")
            {
                string Query = HttpContext.Current.Session["con"].ToString();
                // Passing rptfrdt twice gives the one-day variant of the break report above.
                string ss = " Select_BreakReport_Print   '" + SqlText(Session["rptfrdt"].ToString()) + "','" + SqlText(Session["rptfrdt"].ToString()) + "'";
                DataTable dtr = Database.ExecuteTextDataTable(Query, ss);
                DataSet ds = new DataSet();
                ds.Tables.Add(dtr);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("BreaksReportDataSet", ds.Tables[0]);
                // DailyBreaksReport is the daily layout; the monthly entry uses BreaksReport with
                // the same dataset name.
                ReportViewer1.LocalReport.ReportPath = "report/DailyBreaksReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();


            }
            if (Session["ReportName"] == "rdDistance")
            {
                // G.* brings every column of GprReportRowData, so the rdlc fields depend on that
                // table's columns. Only one day is matched, as style 112 text (yyyymmdd).
                DataTable dttt2 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112)='" + SqlText(Session["rptfrdt"].ToString()) + "'  order by G.cardno");
                DataSet ds = new DataSet();
                ds.Tables.Add(dttt2);
                // GpsDataSet is bound by four GPS reports: the daily and monthly distance entries
                // and the daily and monthly working hours entries.
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("GpsDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSRouting.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                // The GPS entries set Visible, like the department report.
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdWorkinghrs")
            {
                // t1 and t2 carry the start time as HH:mm and the end time as HH:mm:ss. The
                // remaining temp columns are fixed placeholders.
                DataTable dttt2 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112)='" + SqlText(Session["rptfrdt"].ToString()) + "'  order by G.cardno");

                DataSet ds = new DataSet();
                ds.Tables.Add(dttt2);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("GpsDataSet", ds.Tables[0]);
                // Same rows as the distance report, laid out by the duration rdlc.
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSDurationReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdOtherReport")
            {
                // ss11 holds the connection string.
                string ss11 = System.Web.HttpContext.Current.Session["con"].ToString();

                // Only manual punches that have stored image data are listed. Rows are ordered by
                // punch time, then card.
                string aQry = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName , convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2,'t3' as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID  And ImageData is not null  And Convert(char(10),Punchdatetime,112)  between '" + SqlText(Session["rptfrdt"].ToString()) + "' and  '" + SqlText(Session["rpttodt"].ToString()) + "' order by G.Punchdatetime,  G.cardno";

                // The range compares style 112 text, so rptfrdt and rpttodt must be eight-digit
                // yyyymmdd strings. That fixed-width form, with the year first and the day last,
                // sorts as text in the same order as the dates.
                DataTable dttt21 = Database.ExecuteTextDataTable(ss11, aQry);
                DataSet ds = new DataSet();
                ds.Tables.Add(dttt21);
                // GpsPhotoReportDataSet is shared with the monthly photo report.
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("GpsPhotoReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport_Norwegian/GpsPhotoReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "rdmonthlyDistance")
            {
                // sb holds the connection string.
                string sb = System.Web.HttpContext.Current.Session["con"].ToString();

                // Unlike the daily GPS reports, this query has no Temp_EmpId join, so every
                // matching card in the range is included.
                string ss1 = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112) between  '" + SqlText(Session["rptfrdt"].ToString()) + "'  and '" + SqlText(Session["rpttodt"].ToString()) + "'  order by Punchdatetime1,G.cardno";
                {
                    // The extra braces only open a scope; dt111, ds1 and rds1 exist only inside
                    // it.
                    DataTable dt111 = Database.ExecuteTextDataTable(sb, ss1);
                    DataSet ds1 = new DataSet();
                    ds1.Tables.Add(dt111);
                    Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("GpsDataSet", ds1.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSRoutingmonthly.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rds1);
                    ReportViewer1.Visible = true;
                    ReportViewer1.LocalReport.Refresh();
                }
            }
            if (Session["ReportName"] == "RdmonthlyWorkinghrs")
            {
                string sb = System.Web.HttpContext.Current.Session["con"].ToString();

                // As with the monthly distance report, rows are not limited by Temp_EmpId.
                string ss1 = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And convert(datetime,Convert(char(10),Punchdatetime1,101),101) between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101) and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)  order by Punchdatetime1,G.cardno";

                // This monthly filter reads style 101, so it takes MM/dd/yyyy dates, while the
                // monthly distance report above compares yyyymmdd text; the two entries need
                // different session date formats.
                DataTable dt111 = Database.ExecuteTextDataTable(sb, ss1);
                DataSet ds1 = new DataSet();
                ds1.Tables.Add(dt111);
                Microsoft.Reporting.WebForms.ReportDataSource rds1 = new Microsoft.Reporting.WebForms.ReportDataSource("GpsDataSet", ds1.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSDurationMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds1);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdmonthlyOtherReport")
            {
                // ss11 is the connection string.
                string ss11 = System.Web.HttpContext.Current.Session["con"].ToString();

                // The monthly photo report has no Temp_EmpId join and keeps only punches with
                // image data.
                string aQry = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2,'t3' as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID  And ImageData is not null  And convert(datetime,Convert(char(10),Punchdatetime,101),101) between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101) and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)  order by Punchdatetime,G.cardno";

                // Like the monthly working hours report, the range reads style 101 as datetime, so
                // both session dates must be MM/dd/yyyy.
                DataTable dttt21 = Database.ExecuteTextDataTable(ss11, aQry);
                DataSet ds = new DataSet();
                ds.Tables.Add(dttt21);
                Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("GpsPhotoReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GpsPhotoMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }

        }


    }
    #endregion
    #region Button Events


    /// <summary>
    /// Runs on a postback, so Page_Load has already skipped all report work before this handler
    /// redirects.
    /// </summary>
    protected void cmdcancel_Click(object sender, EventArgs e)
    {

        // Cancel always returns to the welcome page, whatever report was open.
        Response.Redirect("welcome.aspx");
    }
    /// <summary>
    /// Stores nothing itself; it sends the browser to the page path that the calling page kept
    /// under pagename.
    /// </summary>
    protected void cmdsave_Click(object sender, EventArgs e)
    {


        // Returns to the page stored in the "pagename" session value. A missing value throws on
        // ToString.
        Response.Redirect(Session["pagename"].ToString());
    }
    #endregion


    /// <summary>
    /// Has no body, so clicking the button only posts back, and Page_Load does no report work on a
    /// postback.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {


    }

    /// <summary>
    /// Doubles every single quote so the value stays inside a quoted SQL literal. For example,
    /// O'Neil becomes O''Neil. Nothing else is altered, so date order and format must already match
    /// what the query compares against. A null value throws.
    /// </summary>
    private static string SqlText(string value)
    {
        // Replace returns the text unchanged when it contains no quote, so abc stays abc.
        return value.Replace("'", "''");
    }

    /// <summary>
    /// Keeps only the characters that are decimal digits or appear in the allowed set, in their
    /// original order. For example, "12, 7;x" with allowed "," becomes "12,7". With an empty
    /// allowed set, only digits survive. char.IsDigit also accepts non-ASCII decimal digits, so
    /// those pass through as well. An input with no allowed characters yields an empty string. A
    /// null value throws.
    /// </summary>
    private static string SqlDigits(string value, string allowed)
    {
        // Where tests each character once and ToArray collects the kept ones; the allowed sets
        // passed in this class are ",", "/" and the empty string.
        return new string(value.Where(ch => char.IsDigit(ch) || allowed.IndexOf(ch) >= 0).ToArray());
    }
}
