/*
 * Builds one report per first request, picking it by the text in Session["ReportName"], and shows
 * it in a ReportViewer control or sends it as a spreadsheet download. Page_Load first checks for a
 * login marker and then runs a long series of independent if blocks. The matching block gets a
 * DataTable, either from a BusinessObject method or from SQL run through
 * Database.ExecuteTextDataTable on the connection string held in Session["con"]. It then wraps the
 * table in a ReportDataSource named after the dataset of an .rdlc layout, points the viewer at
 * that layout and refreshes it. Date bounds come from Session["rptfrdt"] and Session["rpttodt"],
 * and the text format each block expects differs, so each query's date handling must match what
 * the caller stored. Two blocks instead write an HTML table with an Excel content type and end the
 * response, and the three button handlers only redirect or do nothing.
 */
using Microsoft.Reporting.WebForms;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TelreVo;

public partial class ReportViewer : System.Web.UI.Page
{
    String comp_name, comp_address, comp_phone;
    /// <summary>
    /// Runs on every request, but all report setup sits inside the first-request guard. A postback,
    /// such as a button click, skips the queries and the layout selection entirely and rereads none
    /// of the session values.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        Page.Title = "Report->:Report Viewer";
        // Marks the response as not cacheable. Coming back to this page then requests it again
        // from the server, and the report reflects the session values current at that time rather
        // than a stored copy.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // All report building happens only on the first GET. On postback the control tree is left
        // as it is and the handlers below run instead.
        if (!IsPostBack)
        {
            // Chooses between the full-width and the fixed-width Bootstrap container class for the
            // viewer wrapper, depending on the menu layout flag. This is done before the login
            // check, so it also runs for a visitor who is about to be redirected.
            if (Database.menutype == "H")
            {
                ReportViewer12.Attributes.Add("class", "container-fluid");
            }
            else
            {
                ReportViewer12.Attributes.Add("class", "container");
            }
            // A visitor with no uid in session is sent to Default.aspx before any other session
            // value is read. Response.Redirect(string) ends the response at once, so none of the
            // ToString calls below run for that visitor.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            // Each block below tests the same session key against a literal name, and the tests
            // are separate ifs rather than an else chain, so every test is evaluated in turn. The
            // common shape is: fetch a DataTable, put it in a ReportDataSource whose first
            // argument must equal the dataset name declared inside the .rdlc, set ReportPath, add
            // the source, then Refresh. If the name and the layout's dataset differ, the viewer
            // reports a missing data source instead of showing rows.
            if (Session["ReportName"] == "Department")
            {

                // The department master list comes from a business method with no arguments. It is
                // not filtered by date or by the branch permission list that the Branch and
                // Employee blocks apply.
                DataTable ddd = BusinessObject.SelectMst_DepartmentPrint();
                DataSet ds = new DataSet();
                // The DataSet only holds the table, so ds.Tables[0] below is this same table
                // object. DataSet.Tables.Add throws if the table already belongs to another
                // DataSet, so this step relies on the business call handing back a table that is
                // not attached to one.
                ds.Tables.Add(ddd);
                // The name given here is what the layout's dataset binds to. The rows are read
                // from the DataTable when the report is processed.
                ReportDataSource rds = new ReportDataSource("DepartmentReport", ds.Tables[0]);
                // The layout path is relative. Renaming or moving the .rdlc file, or its folder,
                // breaks this report with a file-not-found error when the viewer processes it.
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/DepartmentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.Visible = true;
                // Refresh makes the viewer reprocess the layout with the data source just added,
                // instead of anything it held before.
                this.ReportViewer1.LocalReport.Refresh();

            }


            // The key is matched exactly as written here, so whichever page stores the report name
            // must use this same spelling for the designation report to appear.
            if (Session["ReportName"] == "Desgnation")
            {
                DataTable ddd = BusinessObject.SelectMst_DesignationPrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("DesigReport", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/DesigReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "Branch")
            {
                // strb carries a comma-separated list of branch ids from the session, which is
                // pasted directly into the IN list of the query below.
                String strb;
                // If Session["Branch_per"] is missing, ToString throws a NullReferenceException
                // here. The Employee block further down checks for null first, but this block does
                // not.
                strb = Session["Branch_per"].ToString();
                // An empty permission list becomes "0", so the SQL reads IN(0) rather than IN(),
                // which would be a syntax error. A list such as "3,7" is used exactly as stored.
                if (strb.Length <= 0)
                {
                    strb = "0";
                }
                // Reads name, address, phone and email of the permitted branches, sorted by name.
                // The id list is part of the SQL text rather than a parameter, so its content has
                // to be plain comma-separated numbers for the statement to parse.
                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " SELECT [Branch_Name],[Address],[PhoneNo],[EmailId]  FROM dbo.Mst_Branch where BranchId in(" + strb + ") Order by [Branch_Name]  ");
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("DataSetBranch", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/ReportBranch.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "Grade")
            {

                // Grade master rows come from a parameterless business call and are bound under
                // DataSetGrade. That name must stay equal to the dataset name inside
                // ReportGrade.rdlc.
                DataTable ddd = BusinessObject.SelectMst_GradePrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("DataSetGrade", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/ReportGrade.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);


                this.ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "EmploymentType")
            {


                // The employment types are loaded the same way and bound under
                // DataSetEmploymentType for ReportEmploymentType.rdlc.
                DataTable ddd = BusinessObject.SelectMst_EmploymentTypePrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("DataSetEmploymentType", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/ReportEmploymentType.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "ShiftDetail")
            {

                // Shift definitions are bound under DataSetShiftDetails. The data comes only from
                // the business method, with no session filter applied in this file.
                DataTable ddd = BusinessObject.SelectMst_ShiftPrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("DataSetShiftDetails", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/ReportShiftDetails.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();


            }
            if (Session["ReportName"] == "Company")
            {
                // Same guard as the branch list: the company id list from Session["Company_per"]
                // is used as is, and an empty value is replaced by "0" so that the IN clause
                // always has at least one item.
                string strb;
                strb = "";
                // Session["Company_per"] must exist; ToString on a missing entry throws before the
                // empty-string check can apply.
                if (Session["Company_per"].ToString().Length > 0)
                {
                    strb = Session["Company_per"].ToString();
                }
                else
                {
                    strb = "0";
                }
                // Selects the registration and tax number columns of each permitted company,
                // sorted by company name. As with the branch list, the ids are concatenated into
                // the SQL text.
                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " SELECT [CompanyName],[Description],[Address],[PhoneNo] ,[Vat_No],[Pf_No],[Tan_No],[Reg_No],[Esi_No],[Pan_No]  FROM dbo.Mst_Company  Where Companyid in(" + strb + ")  Order by [CompanyName] ");
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("CompanyReportDataset", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/CompanyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Holiday")
            {


                // Holidays come from the business layer, with no date range passed from this page,
                // and are bound as DataSetHoliDays.
                DataTable ddd = BusinessObject.SelectMst_HolidayPrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("DataSetHoliDays", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/ReportHoliDays.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "LeaveType")
            {

                // Leave type master data is bound under DataSetLeaveType for ReportLeaveType.rdlc.
                DataTable ddd = BusinessObject.SelectMst_LeaveTypePrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("DataSetLeaveType", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/ReportLeaveType.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();


            }

            if (Session["ReportName"] == "Employee")
            {
                // Builds the branch filter for the employee list. A stored but empty permission
                // string is turned into "0", so that the IN list stays valid.
                string strb;
                strb = "";
                // Unlike the Branch block, this one tests for a missing session entry before
                // calling ToString.
                if (Session["Branch_per"] != null)
                {
                    strb = Session["Branch_per"].ToString();
                    if (strb.Length == 0)
                    {
                        strb = "0";
                    }
                }
                else
                {
                    Session["Branch_per"] = "0";
                }

                // Joins each employee to company, department, designation, branch, office-time
                // policy and shift, and keeps only branches in strb. Because these are inner
                // joins, an employee missing any one of those links is left out. Dates use SQL
                // Server style 103, so joining and shift start dates appear as dd/mm/yyyy text.
                // Rows are sorted by employee code.
                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "   select a.PhoneNo as ShiftName ,empname,FatherName,EmpCode,CardNo,convert(char(10),DateofJoin,103) as DateofJoin,   convert(char(10),ShiftStartDate,103) as ShiftStartDate,  b.CompanyName,c.Dept_Name,d.Desig_Name,e.Branch_Name,f.OfficeTimePolicyName,  g.ShiftName,a.ShiftType,g.FirstOffDay,g.SecondOffDayType,g.SecondOffDay,g.SecondWeekOffDays  From dbo.mst_employee a,dbo.Mst_Company b,dbo.Mst_Department C,dbo.Mst_Designation d,dbo.Mst_Branch e,   dbo.Mst_EmpOfficeTime f,dbo.Mst_Shift g  where a.CompanyId=b.CompanyId and a.DeptId =c.DeptId and a.DesigId=d.DesigId  and a.branchid=e.BranchId and a.OTimePoliceId =f.OTimePoliceId and a.shiftid=g.ShiftId and a.branchid in(" + strb + ") order by EmpCode   ");
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("DataSetEmployeeReport", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/ReportEmployee.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Emptimepolicy")
            {


                // The office-time policy list comes from a parameterless business call and feeds
                // ReporOfficeTimePolicy.rdlc under DataSetOfficeTomePolicy.
                DataTable ddd = BusinessObject.Selectmst_employeeTimePolicyPrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("DataSetOfficeTomePolicy", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/ReporOfficeTimePolicy.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);


                this.ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "Dailyperfomence")
            {
                // The report date from session is passed as text without change, so its expected
                // format is decided by the business method rather than here.
                DataTable ddd = BusinessObject.Select_DailyPerformanceReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("ReportDailyperfomenceDs1", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/ReportDailyperfomence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);


                this.ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "DailyAttendence")
            {
                // Same single-date input as the performance report, bound as
                // DataSetDailyAttendence.
                DataTable ddd = BusinessObject.Select_DailyAttendenceReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("DataSetDailyAttendence", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/ReportDailyAttendence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "NytShiftReportWithDate")
            {

                // Attendance rows for one office date, restricted to employees whose ids are
                // currently in Temp_empid. The date test turns dateoffice into dd/mm/yyyy text
                // (style 103) and compares it as a string, so rptfrdt must be in that exact form
                // with leading zeros. In and out stamps are split into a date part and an hh:mi
                // part, and the constant 't' columns fill fields the layout expects.
                string temp = "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,convert(char(10),IN1,103)as Datein,convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,103)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(varchar(10),t.dateoffice,103)=@FromDate order by e.empcode,e.cardno   ";
                // The date travels as a SqlParameter, so the value is never pasted into the SQL
                // text. The comparison is still text against text.
                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), temp, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("DailyNytReportDataSet", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/DailyNytReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "MNytShiftReportWithDate")
            {

                // Same columns as the daily night-shift query, but dates are shown as yyyy-mm-dd
                // (style 120) and the filter is a range. Both the office date and the parameters
                // are parsed as mm/dd/yyyy (style 101), and the time is dropped by the round trip
                // through varchar(10), so both end days are included in full.
                string temp = "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,  convert(char(10),IN1,120)as Datein,convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,120)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,@FromDate,101)  And  convert(datetime,@ToDate,101) order by e.empcode,e.cardno   ";
                // The to-date comes from rpttodt. The from-date and to-date must both be valid
                // mm/dd/yyyy text, or SQL Server raises a conversion error when the range is
                // evaluated.
                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), temp, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                // This data source reuses the daily name DailyNytReportDataSet, so the monthly
                // layout must declare a dataset with that same name.
                ReportDataSource rds = new ReportDataSource("DailyNytReportDataSet", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/MonthlyNytReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MNytShiftReportWithDate1")
            {
                // Produces spreadsheet-ready columns whose aliases, spaces included, become the
                // header cells. ROW_NUMBER ordered by employee code gives the serial column, the
                // middle and last name columns are always empty strings, and the worked hours pass
                // through dbo.convertTime. The date range uses the same mm/dd/yyyy conversion as
                // the monthly night-shift query.
                string temp = "select  Distinct ROW_NUMBER() Over (Order by empcode) As [S.N.],e.empcode  'Emp ID',e.Empname as ' First Name' ,'' as 'Middle Name' ,'' as 'Last Name', convert(char(10),IN1,120) as 'Date Of Month',convert(char(5),IN1,108)as 'Arrival Time',convert(char(5),OUT2,108) as 'Departure Time',  dbo.convertTime(t.HOURSWORKED) AS 'Total working Hrs in a day' from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,@FromDate,101)  And  convert(datetime,@ToDate,101) order by e.empcode   ";

                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), temp, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                // A DataGrid is built in code only to turn the DataTable into an HTML table. It is
                // never added to the page.
                DataGrid GridView1 = new DataGrid();
                GridView1.DataSource = ddd;
                GridView1.DataBind();
                // DateTime.Now.Date keeps a time part set to midnight, and its text follows the
                // server culture. The name is therefore "BooksList-" followed by that text and
                // ".xls".
                string filename = "BooksList-" + System.DateTime.Now.Date + ".xls";
                // Removes every slash, so that the date separators in the culture text cannot
                // split the download name into folder-like parts. Any spaces and colons in the
                // text are left as they are.
                filename = filename.Replace("/", "");
                // Clears anything already buffered, so that the file starts with the style block
                // rather than with page output written earlier in this request.
                Response.ClearContent();
                // With buffering on, nothing is sent until the response ends, so the header and
                // content type set next still take effect.
                Response.Buffer = true;
                Response.AddHeader("content-disposition", "attachment; filename=" + filename);
                // The browser is told the body is an Excel file. It is in fact HTML markup, which
                // Excel opens as a table.
                Response.ContentType = "application/vnd.ms-excel";
                // Turning view state off here keeps hidden view-state fields out of what is sent.
                this.EnableViewState = false;
                System.IO.StringWriter objStringWriter = new System.IO.StringWriter();
                System.Web.UI.HtmlTextWriter objHtmlTextWriter = new System.Web.UI.HtmlTextWriter(objStringWriter);
                GridView1.HeaderStyle.Font.Bold = true;
                GridView1.RenderControl(objHtmlTextWriter);
                // A small CSS block is written ahead of the table to give cells dotted borders and
                // centred text when the spreadsheet program opens the HTML.
                Response.Write("<style> TABLE { border:dotted 1px #999; } TD { border:dotted 1px #D5D5D5; text-align:center } </style>");
                Response.Write(objStringWriter.ToString());
                // Response.End stops processing by aborting the request thread. The client
                // receives only the style block and the table, and none of the later report blocks
                // or the page markup run.
                Response.End();
                GridView1 = null;

            }
            if (Session["ReportName"] == "DailyPresent")
            {

                // Calls the method ending in 1, while the absent report below calls the same name
                // without it. The two differ only on the business side.
                DataTable ddd = BusinessObject.Select_DailyAbsetismReportPrint1(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("DataSetDailyPresent", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/ReportDailyPresent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "dailyAbsent")
            {
                // Absent employees for the single date in rptfrdt, bound under
                // DailyAbsentReportDataSet.
                DataTable ddd = BusinessObject.Select_DailyAbsetismReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("DailyAbsentReportDataSet", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/DailyAbsentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "DailyPunhingreport")
            {
                // Builds the daily in-out sheet, one row per attendance record, for the employees
                // in Temp_EmpId. Times use Right(CONVERT(VARCHAR(5),x,108),7). VARCHAR(5) of style
                // 108 is the five-character hh:mi, and Right of 7 keeps all of it, so a 09:05:40
                // stamp shows as "09:05". Punch1 to Punch4 are returned as temp1 to temp4, and
                // Punch5 to Punch18 keep their own names. Company and branch names come from
                // per-row subqueries. The filter compares the date's mm/dd/yyyy text with
                // @FromDate.
                String scal = "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime], Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks], Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay], Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate, Ta.LEAVECODE as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as CompanyName,dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as Branch_Name, Ta.LUNCHLATEARRIVAL,ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED,des.Desig_name,Right(CONVERT(VARCHAR(5),Ta.punch1,108),7)    as temp1,Right(CONVERT(VARCHAR(5),Ta.punch2,108),7)    as temp2,Right(CONVERT(VARCHAR(5),Ta.punch3,108),7)    as temp3,Right(CONVERT(VARCHAR(5),Ta.punch4,108),7)    as temp4,Right(CONVERT(VARCHAR(5),Ta.Punch5,108),7) as punch5,Right(CONVERT(VARCHAR(5),Ta.Punch6,108),7) as punch6,Right(CONVERT(VARCHAR(5),Ta.Punch7,108),7) as punch7,Right(CONVERT(VARCHAR(5),Ta.Punch8,108),7) as punch8,Right(CONVERT(VARCHAR(5),Ta.Punch9,108),7) as punch9,Right(CONVERT(VARCHAR(5),Ta.Punch10,108),7) as punch10,Right(CONVERT(VARCHAR(5),Ta.Punch11,108),7) as punch11,Right(CONVERT(VARCHAR(5),Ta.Punch12,108),7) as punch12,Right(CONVERT(VARCHAR(5),Ta.Punch13,108),7) as punch13,Right(CONVERT(VARCHAR(5),Ta.Punch14,108),7) as punch14,Right(CONVERT(VARCHAR(5),Ta.Punch15,108),7) as punch15,Right(CONVERT(VARCHAR(5),Ta.Punch16,108),7) as punch16,Right(CONVERT(VARCHAR(5),Ta.Punch17,108),7) as punch17,Right(CONVERT(VARCHAR(5),Ta.Punch18,108),7) as punch18 FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,dbo.Mst_Designation des,dbo.Temp_EmpId e where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId and des.desigid=me.desigid and convert(varchar(10),ta.dateoffice,101)=@FromDate";
                // Both the connection string and the date are trimmed, so stray spaces around
                // rptfrdt do not break the exact text comparison in the WHERE clause.
                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(), scal, new SqlParameter("@FromDate", Session["rptfrdt"].ToString().Trim()));
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("AllinOutDataSet2", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/AllInoutReportNew.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "MonthlyPunhingreport")
            {
                // Swaps the first two fields of a dd/MM/yyyy string into MM/dd/yyyy form for
                // display. Tracing "ab/cd/efgh": Substring(3,2) gives "cd", Substring(0,2) gives
                // "ab", and Substring(6,4) gives "efgh", which yields "cd/ab/efgh". Input shorter
                // than 10 characters throws ArgumentOutOfRangeException.
                String date = Session["rptfrdt"].ToString().Substring(3, 2) + "/" + Session["rptfrdt"].ToString().Substring(0, 2) + "/" + Session["rptfrdt"].ToString().Substring(6, 4);

                // Applies the same rearrangement to the to-date and needs the same 10-character
                // minimum.
                String date1 = Session["rpttodt"].ToString().Substring(3, 2) + "/" + Session["rpttodt"].ToString().Substring(0, 2) + "/" + Session["rpttodt"].ToString().Substring(6, 4);

                // Same columns as the daily in-out query, but the rearranged dates ride in the
                // output. @ToDateDmy fills the column aliased OTAmount and @FromDateDmy fills
                // timeloss, so the monthly layout reads the period bounds from those fields. The
                // row filter is a day-inclusive mm/dd/yyyy range ordered by office date.
                String scal = "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime], Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks], Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], @ToDateDmy AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay], Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate, Ta.LEAVECODE as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as CompanyName,@FromDateDmy as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as Branch_Name, Ta.LUNCHLATEARRIVAL,ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED,des.Desig_name,Right(CONVERT(VARCHAR(5),Ta.punch1,108),7)    as temp1,Right(CONVERT(VARCHAR(5),Ta.punch2,108),7)    as temp2,Right(CONVERT(VARCHAR(5),Ta.punch3,108),7)    as temp3,Right(CONVERT(VARCHAR(5),Ta.punch4,108),7)    as temp4,Right(CONVERT(VARCHAR(5),Ta.Punch5,108),7) as punch5,Right(CONVERT(VARCHAR(5),Ta.Punch6,108),7) as punch6,Right(CONVERT(VARCHAR(5),Ta.Punch7,108),7) as punch7,Right(CONVERT(VARCHAR(5),Ta.Punch8,108),7) as punch8,Right(CONVERT(VARCHAR(5),Ta.Punch9,108),7) as punch9,Right(CONVERT(VARCHAR(5),Ta.Punch10,108),7) as punch10,Right(CONVERT(VARCHAR(5),Ta.Punch11,108),7) as punch11,Right(CONVERT(VARCHAR(5),Ta.Punch12,108),7) as punch12,Right(CONVERT(VARCHAR(5),Ta.Punch13,108),7) as punch13,Right(CONVERT(VARCHAR(5),Ta.Punch14,108),7) as punch14,Right(CONVERT(VARCHAR(5),Ta.Punch15,108),7) as punch15,Right(CONVERT(VARCHAR(5),Ta.Punch16,108),7) as punch16,Right(CONVERT(VARCHAR(5),Ta.Punch17,108),7) as punch17,Right(CONVERT(VARCHAR(5),Ta.Punch18,108),7) as punch18 FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,dbo.Mst_Designation des,dbo.Temp_EmpId e where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId and des.desigid=me.desigid and convert(datetime,convert(varchar(10),ta.dateoffice,101),101) between convert(datetime,@FromDate,101)  and convert(datetime,@ToDate,101)  order by  dateoffice";


                // Supplies four parameters. The rearranged strings go only to the display columns,
                // while the original session strings drive the range test, which parses them as
                // mm/dd/yyyy.
                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(), scal, new SqlParameter("@FromDateDmy", date), new SqlParameter("@ToDateDmy", date1), new SqlParameter("@FromDate", Session["rptfrdt"].ToString().Trim()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("AllinOutDataSet2", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/AllInoutReportNewMonthly.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "Accessreportwithlocation")
            {
                // Lists raw punches with machine number, branch as location, and visit date and
                // time, for every employee in the range, because Temp_EmpId is not joined here.
                // Punches are matched to employees by card number. A punch whose machine number
                // has no row in mst_machineType1 drops out of the inner join. The range is
                // day-inclusive, in mm/dd/yyyy form.
                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(), "select  t.MachineNo,Branch_name as Location,Empcode,empname as EmployeeName,convert(char(10),punchdatetime,103) as 'Visit-Date',convert(char(5),punchdatetime,108) as 'Visit-Time' from  tran_machinerawpunch t , mst_employee e, mst_machineType1 m ,mst_branch B where t.cardno=e.cardno and e.branchid=B.branchid    And  m.machineno=t.machineno and  convert(datetime,convert(varchar(10),punchdatetime,101),101)  Between  convert(datetime,@FromDate,101) And   convert(datetime,@ToDate,101) Order by Empcode , punchdatetime", new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("DailypunchingDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/AccessReportwithlocation.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();

            }



            if (Session["ReportName"] == "DailyOverTime")
            {

                // Overtime for one day, bound for the detailed layout.
                DataTable ddd = BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("DataSetDaily_ot_Time", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/ReportDaily_ot_Time.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();

            }


            if (Session["ReportName"] == "Dailyovertimesummay")
            {


                // Uses the same business call and date as DailyOverTime but binds it under
                // DataSetDailyOT to the summary layout, so both reports always show the same
                // underlying rows.
                DataTable ddd = BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("DataSetDailyOT", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/ReportDailyOTSummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "DailyDepartmentwisesummary")
            {

                // A department-wise summary for the single date, bound for
                // ReportDailyDepartmentwisesummary.rdlc.
                DataTable ddd = BusinessObject.Select_DailyDeptwiseReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("DataSetDailyDepartmentwisesummary", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/ReportDailyDepartmentwisesummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);


                this.ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "DailyLateArrival")
            {
                // Late arrivals for rptfrdt. The business method receives the raw session text.
                DataTable ddd = BusinessObject.Select_DailyLateArrival(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("DataSetDailyLateArrival", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/ReportDailyLateArrival.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyEarlyDeparture")
            {

                // Early departures for rptfrdt, bound as DataSetDailyEarlyDeparture.
                DataTable ddd = BusinessObject.Select_DailyEarlyDeparture(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("DataSetDailyEarlyDeparture", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/ReportDailyEarlyDeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "AllIn_OutReport")
            {
                // Runs a stored procedure as a text command that names the procedure and passes
                // @FromDate positionally. Any change to the procedure's parameter order changes
                // what this call sends.
                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Seelct_In_Out_Table_Print  @FromDate", new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("DailyAll_InOutReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/DailyAll_InOutReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "OutDutyReport")
            {

                // The from-date is passed twice, so the break summary covers one day. The last
                // argument is 3 here and in MonthlyOutDutyReport, while the tea reports pass 1.
                DataTable ddd = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 3);
                // The DataTable goes straight into the ReportDataSource constructor. No DataSet
                // wrapper is needed, and several later blocks skip it the same way.
                ReportDataSource rds = new ReportDataSource("TeaDailyReportDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/OutDutyDailyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();


            }

            if (Session["ReportName"] == "LunchReport")
            {
                String str;
                // Builds the break sheet for a single day. Each duration is the datetime
                // difference between break out and break in, turned into style 120 text
                // "1900-01-01 hh:mi:ss"; SUBSTRING from position 12 for 5 characters keeps
                // "hh:mi". A break from 12:30 to 13:15 gives "1900-01-01 00:45:00", which becomes
                // "00:45". Because the day part is discarded, a span of 24 hours or more wraps
                // around. The date filter compares mm/dd/yyyy text.
                str = "select Empname,e.empid,e.cardno,e.empname,b.shiftcode,branch_name,companyname,dept_name,desig_name ,convert(char(10),dateoffice,103) as dateoffice, @FromDate as fromDate,@FromDate as todate,CONVERT(char(5),Break1in,108) as Break1in,CONVERT(char(5),Break1out,108) as Break1out,CONVERT(char(5),Break2in,108) as Brach2in,CONVERT(char(5),Break2out,108) as Break1out,SUBSTRING(CONVERT(VARCHAR(20),(Break1out - Break1in),120),12,5)AS dur1, SUBSTRING(CONVERT(VARCHAR(20),(Break2out - Break2in),120),12,5)AS dur2,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from BreakDetails  b , mst_employee e ,temp_empid t,mst_department dept,mst_designation des, mst_company c,mst_branch b1 where e.empid=b.empid   and t.empid=e.empid and e.deptid=dept.deptid and e.desigid=des.desigid and e.companyid=c.companyid and e.branchid=b1.branchid and convert(char(10),dateoffice,101)=@FromDate";
                // Only @FromDate is supplied, and the query uses it for both the fromDate and
                // todate output columns.
                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));
                ReportDataSource rds = new ReportDataSource("NewBreakWiseReportDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/NewBreakWiseReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();
            }


            if (Session["ReportName"] == "TearReport")
            {
                // Tea breaks for a single day: the same from-date is used twice, with 1 as the
                // last argument.
                DataTable ddd = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 1);
                ReportDataSource rds = new ReportDataSource("TeaDailyReportDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/TeaDailyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "MonthlyTeaReport")
            {
                // Tea breaks over a range. Unlike the daily version it passes rpttodt as the upper
                // bound, and it reuses the TeaDailyReportDataSet name for the monthly layout.
                DataTable ddd = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 1);
                ReportDataSource rds = new ReportDataSource("TeaDailyReportDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/TeaMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();

            }


            if (Session["ReportName"] == "MonthlyOutDutyReport")
            {

                // Out-duty over the range, using the last argument 3 and the same data source name
                // as the tea reports.
                DataTable ddd = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 3);
                ReportDataSource rds = new ReportDataSource("TeaDailyReportDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/OutDutyMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "MonthlyLunchReport")
            {
                String str;
                // The monthly variant of the break query. It shows both bounds in the output, uses
                // a day-inclusive mm/dd/yyyy range on dateoffice, and sorts by office date. The
                // hh:mi duration trimming works exactly as in the daily query.
                str = "select Empname,e.empid,e.cardno,e.empname,b.shiftcode,branch_name,companyname,dept_name,desig_name ,convert(char(10),dateoffice,103) as dateoffice, @FromDate as fromDate,@ToDate as todate,CONVERT(char(5),Break1in,108) as Break1in,CONVERT(char(5),Break1out,108) as Break1out,CONVERT(char(5),Break2in,108) as Brach2in,CONVERT(char(5),Break2out,108) as Break1out,SUBSTRING(CONVERT(VARCHAR(20),(Break1out - Break1in),120),12,5)AS dur1, SUBSTRING(CONVERT(VARCHAR(20),(Break2out - Break2in),120),12,5)AS dur2,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from BreakDetails  b , mst_employee e ,temp_empid t,mst_department dept,mst_designation des, mst_company c,mst_branch b1 where e.empid=b.empid   and t.empid=e.empid and e.deptid=dept.deptid and e.desigid=des.desigid and e.companyid=c.companyid and e.branchid=b1.branchid and convert(datetime,convert(char(10),dateoffice,101),101) BETWEEN convert(datetime,@FromDate,101)  AND convert(datetime,@ToDate,101) ORDER BY  dateoffice";
                // Both bounds come from session and are parsed as mm/dd/yyyy by the range test, so
                // an invalid date raises a conversion error from SQL Server.
                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
                ReportDataSource rds = new ReportDataSource("NewBreakWiseReportDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/monthlyNewBreakWiseReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }


            if (Session["ReportName"] == "Dailymanualpunch")
            {

                // Uses the monthly manual-punch call with both bounds set to rptfrdt, and also the
                // monthly layout, so the daily report is the monthly report narrowed to a single
                // day.
                DataTable ddd = BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                ReportDataSource rds = new ReportDataSource("MonthlyManualPunchDs", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/MonthlyManualPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "DailyManualrawData")
            {
                // Machine punches, again with the same date passed as both bounds.
                DataTable ddd = BusinessObject.Select_DailyMachinePunch(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("DailyMachinePunchDs", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/ReportDailyMachinePunch.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "DailyMissPunch")
            {

                // Missing punches for a single date, bound as DailyMissingPunchDs.
                DataTable ddd = BusinessObject.Select_DailyMissPunch(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("DailyMissingPunchDs", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/DailyMissingPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "Monthlymainperformencenewfile")
            {

                // Monthly performance rows for the range, from the business method of that name.
                // The data source name must stay equal to the one declared in the NN layout.
                DataTable ddd = BusinessObject.Select_monthlysubAttendenceReportPrintBravonia(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rds = new ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/Select_MonthlySubPerformanceReport_BravoniaNN.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "MonthlymainperformencenewfileSingle")
            {

                // The Single variant of the same call, bound under the identical data source name
                // but to its own layout.
                DataTable ddd = BusinessObject.Select_monthlysubAttendenceReportPrintBravoniaSingle(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rds = new ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/Select_MonthlySubPerformanceReport_BravoniaNNSingle.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "Monthlymainattendence")
            {

                String fdt, rep;

                // Turns a yyyy?MM?dd string into MM/dd/yyyy, whatever the separator characters
                // are. Tracing "abcd-ef-gh": Substring(5,2) gives "ef", Substring(8,2) gives "gh",
                // and Substring(0,4) gives "abcd", which yields "ef/gh/abcd". Input shorter than
                // 10 characters throws ArgumentOutOfRangeException.
                fdt = Session["rptfrdt"].ToString().Substring(5, 2) + "/" + Session["rptfrdt"].ToString().Substring(8, 2) + "/" + Session["rptfrdt"].ToString().Substring(0, 4);

                // Applies the same conversion to rpttodt. So this block expects both session dates
                // to begin with a four-digit year.
                rep = Session["rpttodt"].ToString().Substring(5, 2) + "/" + Session["rpttodt"].ToString().Substring(8, 2) + "/" + Session["rpttodt"].ToString().Substring(0, 4);

                DataTable ddd = null;

                // Builds one row per employee per day from Tran_Attendance for the employees in
                // Temp_EmpId, with raw and convertTime-formatted forms of the late, early,
                // overtime and lunch values, day of month, a three-letter weekday name and a
                // per-row count of all Temp_EmpId rows. Because @FromDate and @ToDate are string
                // parameters, convert(char(10),...,103) only copies the first 10 characters, so
                // temp1 and temp2 keep the MM/dd/yyyy text built above. The extra year test takes
                // the first four characters of each session date, which SQL Server converts to
                // numbers for the comparison.
                ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "SELECT   me.EmpCode   AS PayCode,me.Empname, dept.Dept_name, ta.presentvalue,Ta.OTDuration as OverTime, ta.absentvalue,ta.leaveValue as Leave,Ta.SHIFTATTENDED AS Shift,ta.HoursWorked as Hours_Worked,Holiday_Value as Holiday, Wo_Value as WO,Right(CONVERT(VARCHAR(20),Ta.SHIFTSTARTTIME,100),7) AS [ShiftStartTime],  Ta.IN1 AS [InTime], Ta.OUT2 AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],BSalary,Ta.STATUS AS Status,  dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival],Ta.LATEARRIVAL as [Clatearrival], dbo.convertTime(Ta.OTDURATION) AS [OTDuration1],ta.otduration as [cotduration],Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival],Ta.EARLYARRIVAL  as [earlyarrival1],dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], ta.earlydeparture as [cearlydeparture],dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLunchHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],  ta.dateoffice  as PerformanceDate, Ta.LEAVECODE as Leave1 , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,dbo.convertTime(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME)) as BreakTime,dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, Ta.LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL ,ta.LEAVEVALUE as Cleave,ta.ABSENTVALUE as CAbsent,ta.presentvalue as Cpresent,(select count(*) from  Temp_EmpId) as TotalEmp , Day(dateoffice) as Days,isnull(Right(CONVERT(VARCHAR(5),Ta.IN1,108),7),'') AS [InTime1] , Ta.OUT2 AS OutTime1,Branch_Name ,c.CompanyNAme,c.address as CompanyAddress,convert(char(10),@FromDate,103) as temp1,convert(char(10),@ToDate,103) as temp2,left(DATENAME(dw,dateoffice),3)  as temp3,'t1' as temp4,'t1' as temp5,'t1' as temp6 FROM dbo.Tran_Attendance AS Ta , dbo.Mst_Employee AS me, dbo.Mst_Department DEPT,Temp_EmpId as e, Mst_Branch as  b,Mst_Company as c WHERE me.empid =ta.empid and  me.empid =e.empid and me.deptid =dept.deptid and  convert(datetime,convert(varchar,ta.dateoffice,101),101) between convert(datetime,@FromDate,101) and  convert(datetime,@ToDate,101)  And  me.Branchid=b.branchID And me.CompanyId=c.CompanyID  and  year(dateoffice) between @FromYear and @ToYear order By me.empid,ta.dateoffice  ", new SqlParameter("@FromDate", fdt), new SqlParameter("@ToDate", rep), new SqlParameter("@FromYear", Session["rptfrdt"].ToString().Substring(0, 4)), new SqlParameter("@ToYear", Session["rpttodt"].ToString().Substring(0, 4)));
                // The data source name is shared with the performance layouts, and
                // MonthlyAttendanceReport.rdlc must declare MonthlyPerformanceReportDataSet.
                ReportDataSource rds = new ReportDataSource("MonthlyPerformanceReportDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/MonthlyAttendanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

            }
            if (Session["ReportName"] == "Monthlymainperformence")
            {

                // This business call feeds the performance, vertical, form 25 and overtime summary
                // layouts, and under another name the salary statement below. Changing its columns
                // affects all of those layouts at once.
                DataTable ddd = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rds = new ReportDataSource("MonthlyPerformanceReportDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/MonthlyPerformanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();

            }




            if (Session["ReportName"] == "RdVerticalPerformance")
            {



                // The same rows as Monthlymainperformence, shown through the vertical layout.
                DataTable ddd = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rds = new ReportDataSource("MonthlyPerformanceReportDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/VerticalMonthlyPerformanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "Monthlyform25")
            {

                // The same monthly rows again, bound to Form25.rdlc.
                DataTable ddd = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rds = new ReportDataSource("MonthlyPerformanceReportDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/Form25.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();


            }

            if (Session["ReportName"] == "Monthlymainovertimesummary")
            {


                // The same monthly rows, bound to the overtime summary layout.
                DataTable ddd = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rds = new ReportDataSource("MonthlyPerformanceReportDataSet", ddd);

                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/MonthlyPerformanceotReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);


                this.ReportViewer1.LocalReport.Refresh();
            }



            if (Session["ReportName"] == "E-StatffWorkingDurationreport")
            {

                // Staff working duration, with "2" as the last argument. The W-staff block passes
                // "1" and shares the same layout and data source name, so the two reports differ
                // only in that argument.
                DataTable ddd = BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), "2");
                ReportDataSource rds = new ReportDataSource("ReportSubMonthlyperformenceDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/Report_exe_Staff_monthlyperformence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "W-StatffWorkingDurationreport")
            {

                // The same call and layout as the block above, with "1" as the last argument.
                DataTable ddd = BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), "1");
                ReportDataSource rds = new ReportDataSource("ReportSubMonthlyperformenceDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/Report_exe_Staff_monthlyperformence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "monthlymainpresentreport")
            {
                // The monthly present rows come from the business layer. The table's TableName is
                // then set before binding, and the ReportDataSource still takes its name from the
                // first constructor argument.
                DataTable ddd = BusinessObject.Select_MonthlyPersentReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ddd.TableName = "ss";
                ReportDataSource rds = new ReportDataSource("MonthlyPerformanceReportDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/ReportMonthlyPresent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);


                this.ReportViewer1.LocalReport.Refresh();


            }

            if (Session["ReportName"] == "monthlymainabsentreport")
            {

                // Monthly absent rows, handled like the present report: TableName is set and the
                // result is bound under MonthlyPerformanceReportDataSet.
                DataTable ddd = BusinessObject.Select_MonthlyAbsentReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ddd.TableName = "ss";
                ReportDataSource rds = new ReportDataSource("MonthlyPerformanceReportDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/ReportMonthlyAbsent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);


                this.ReportViewer1.LocalReport.Refresh();


            }
            if (Session["ReportName"] == "Monthlymainearlydeparture")
            {
                // Early departures over the range, bound as ReportsubmonthlyearlydepartureDataSet.
                DataTable ddd = BusinessObject.Select_MonthlyEarlydeparture(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rds = new ReportDataSource("ReportsubmonthlyearlydepartureDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/Reportsubmonthlyearlydeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);


                this.ReportViewer1.LocalReport.Refresh();
            }


            if (Session["ReportName"] == "monthlymainlatearrival")
            {


                // Late arrivals over the range from Select_latearrival.
                DataTable ddd = BusinessObject.Select_latearrival(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rds = new ReportDataSource("ReportsubmonthlylatearrivalDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/Reportsubmonthlylatearrival.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);



                this.ReportViewer1.LocalReport.Refresh();
            }


            if (Session["ReportName"] == "OptEmpwiseinExcel")
            {
                String ddate, ddate1;
                // Strips the slashes from rptfrdt. The query compares the result with style 112
                // text (yyyymmdd), so rptfrdt must already be in year-month-day order:
                // "abcd/ef/gh" becomes "abcdefgh".
                ddate = Session["rptfrdt"].ToString().Replace("/", "");
                // The upper bound is also taken from rptfrdt, so this export always covers exactly
                // one day.
                ddate1 = Session["rptfrdt"].ToString().Replace("/", "");
                // Builds a flat list for the spreadsheet. The shift is cut to three characters,
                // times are hh:mi, durations go through dbo.convertTime, and the status is spelled
                // out. Only 'P' becomes Present; any other code, null included, falls to the ELSE
                // branch and shows as Absent. The aliases become the header cells.
                DataTable dtt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), @"SELECT   convert(varchar,ta.dateoffice,103) as Date, me.EmpCode AS 'Employee Code',  me.EmpName AS 'Employee Name',dept_name as Department ,convert(char(3),Ta.SHIFTATTENDED) AS Shift,  Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime],dbo.convertTime(Ta.HOURSWORKED) AS Duration,dbo.convertTime(Ta.LATEARRIVAL) AS 'Late By', dbo.convertTime(Ta.EARLYDEPARTURE) as 'Early By',CASE WHEN ta.Status='P' THEN 'Present' ELSE 'Absent' END  as Status ,dbo.convertTime(Ta.OTDURATION) AS Overtime FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e  where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between @FromDate and @ToDate ", new SqlParameter("@FromDate", ddate), new SqlParameter("@ToDate", ddate1));
                DataSet ds = new DataSet();

                // Output is written only when there are rows. With none, nothing is sent here, and
                // the page renders normally without a report layout loaded.
                if (dtt.Rows.Count > 0)
                {
                    String filename = "EmployeeLIst.xls";
                    StringWriter sw = new StringWriter();

                    HtmlTextWriter htw = new HtmlTextWriter(sw);

                    // A DataGrid created only to render the table as HTML. It is never placed on
                    // the page.
                    System.Web.UI.WebControls.DataGrid dg = new System.Web.UI.WebControls.DataGrid();

                    dg.DataSource = dtt;
                    dg.DataBind();

                    //Get the HTML for the control.
                    dg.RenderControl(htw);
                    //Write the HTML back to the browser.
                    Response.ContentType = "application/vnd.ms-excel";
                    // The fixed name EmployeeLIst.xls is offered as a download, whatever the date.
                    Response.AppendHeader("Content-Disposition", "attachment; filename=" + filename);
                    this.EnableViewState = false;
                    Response.Write(sw.ToString());
                    // Ends the response, so the HTML table is the download body and later blocks
                    // never run. Content buffered before this block is not cleared here, unlike
                    // the other spreadsheet export.
                    Response.End();

                }



            }

            if (Session["ReportName"] == "DailyEmpDateWiseSummary")
            {
                String ddate, ddate1;
                // The same slash-stripping as the export above. rptfrdt is used for both bounds
                // and must be in yyyy/MM/dd order to match style 112.
                ddate = Session["rptfrdt"].ToString().Replace("/", "");
                ddate1 = Session["rptfrdt"].ToString().Replace("/", "");
                // Daily attendance columns for the employees in Temp_EmpId. Several aliases carry
                // other data: company id is returned as Leave, the company name as BreakTime, and
                // the branch name as LUNCHEARLYDEPARTURE, so the layout reads them under those
                // names. Overtime is given as a number with null turned into 0. The date test
                // compares yyyymmdd strings, which sort in date order.
                String sss = @"SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime],   Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],   Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture],   dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],isnull(Ta.OTDURATION,0) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],    Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate,  me.companyId as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as BreakTime,  dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL,  ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED  FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e  where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between @FromDate and @ToDate ";

                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), sss, new SqlParameter("@FromDate", ddate), new SqlParameter("@ToDate", ddate1));
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                // This reuses the daily performance data source name, so
                // MonthlyDateWiseSummary.rdlc must declare ReportDailyperfomenceDs1.
                ReportDataSource rds = new ReportDataSource("ReportDailyperfomenceDs1", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/MonthlyDateWiseSummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();

            }



            if (Session["ReportName"] == "MonthlyOvertimeReport")
            {

                // Overtime over the range, bound under MonthlyOvertimeDataSet.
                DataTable ddd = BusinessObject.Select_monthlyovertimeReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rds = new ReportDataSource("MonthlyOvertimeDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/MonthlyOvertimeReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);


                this.ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "MonthlyMissPunch")
            {
                // Missing punches over the range, bound as MonthyMissPunchDs. The layout file is
                // spelled the same way.
                DataTable ddd = BusinessObject.Select_MonthlyMissPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rds = new ReportDataSource("MonthyMissPunchDs", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/MonthyMissPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();


            }
            if (Session["ReportName"] == "MonthlyManualPunch")
            {
                // The same call and layout as the daily manual punch report, but with a real
                // range.
                DataTable ddd = BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rds = new ReportDataSource("MonthlyManualPunchDs", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/MonthlyManualPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "MonthlyMachinePunch")
            {
                // Lists raw machine punches for employees in Temp_EmpId, matched by card number,
                // with the punch date (dd/mm/yyyy), the hh:mi time and the manual flag. The range
                // is day-inclusive mm/dd/yyyy, sorted by punch time.
                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), @"Select ta.Tran_MachineRawPunchId,b.EmpName,b.CardNo,convert(varchar,ta.punchdatetime,103) as [PunchDate],convert(varchar(5),ta.punchdatetime,108)  as P_Day ,  ta.isManual,b.EmpCode as Paycode,ta.MachineNo  " +
"From Tran_MachineRawPunch ta ,Mst_Employee b " +
"where  b.empid in(select empid from Temp_EmpId) and  b.cardno=ta.cardno  " +
"and convert(datetime,convert(varchar,ta.punchdatetime,101),101)  between convert(datetime,@FromDate,101)   and convert(datetime,@ToDate,101)   Order By  ta.punchdatetime  ", new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
                ReportDataSource rds = new ReportDataSource("MonthlyMachinePunchDs", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/MonthlyMachinePunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "Select_LeaveDetail")
            {
                // Leave detail for one day, passing rptfrdt as both bounds.
                DataTable ddd = BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                ReportDataSource rds = new ReportDataSource("Select_LeaveDetailReportDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/Select_LeaveDetailReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "RdMonthlyLeaveDetails")
            {
                // The same business call with a real range, bound to the monthly layout under the
                // same data source name.
                DataTable ddd = BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rds = new ReportDataSource("Select_LeaveDetailReportDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/Monthly_LeaveDetailReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "YearlyAbsent")
            {
                // The yearly absent report takes Session["Year"] as text.
                DataTable ddd = BusinessObject.Select_YearlyAbsentReport(Session["Year"].ToString());
                ReportDataSource rds = new ReportDataSource("YearlyAbsentDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/YearlyAbsentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "Select_YearlyLeaveBal")
            {
                // This yearly report converts Session["Year"] to int first. Text that is not
                // numeric throws FormatException before the query runs.
                DataTable ddd = BusinessObject.Select_YearlyLeaveBal(Convert.ToInt32(Session["Year"].ToString()));
                ReportDataSource rds = new ReportDataSource("YearlyLeave_BalReportDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/YearlyLeave_BalReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "YearlyPresent")
            {

                // Yearly present rows, again passing the year as text.
                DataTable ddd = BusinessObject.Select_YearlyPresentReport(Session["Year"].ToString());
                ReportDataSource rds = new ReportDataSource("YearlyPresentDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/YearlyPresentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();
            }



            if (Session["ReportName"] == "MonthlyStatement")
            {

                // The monthly performance data is reused for the salary layout, under the
                // SalaryReportDataSet name that layout declares.
                DataTable ddd = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rds = new ReportDataSource("SalaryReportDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/SalaryReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);


                this.ReportViewer1.LocalReport.Refresh();


            }
            if (Session["ReportName"] == "RdEsi")
            {

                // In the salary reports rptfrdt and rpttodt must hold integer text. A date string
                // makes Convert.ToInt32 throw FormatException before any data is fetched.
                DataTable ddd = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rds = new ReportDataSource("SalaryMonthlyStatementDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/ESIReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();



            }
            if (Session["ReportName"] == "Overtime")
            {

                // Same paid-salary data as the ESI report. Unlike its neighbours, this layout is
                // read from the Report folder.
                DataTable ddd = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rds = new ReportDataSource("SalaryMonthlyStatementDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report/OtSalaryReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);


                this.ReportViewer1.LocalReport.Refresh();


            }
            if (Session["ReportName"] == "RdPfStatement")
            {
                // The same paid-salary rows, bound to the PF statement layout.
                DataTable ddd = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rds = new ReportDataSource("SalaryMonthlyStatementDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/PfStatementReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "RdMonthlyStatement")
            {
                // The paid-salary rows go to the layouts in SalaryReports_Spanish under
                // MonthlySalaryStatementsDataSet, which is shared by the statement and payslip
                // blocks below.
                DataTable ddd = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rds = new ReportDataSource("MonthlySalaryStatementsDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports_Spanish/MonthlySalaryStatements.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);


                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdMonthlyStatement1")
            {
                // The same data as the block above, bound to the second statement layout.
                DataTable ddd = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rds = new ReportDataSource("MonthlySalaryStatementsDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports_Spanish/MonthlySalaryStatements1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);


                this.ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "Rdpayslip")
            {
                // Payslips use the same paid-salary rows and data source name as the statements.
                DataTable ddd = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rds = new ReportDataSource("MonthlySalaryStatementsDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports_Spanish/Monthly_PaySlip.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdpayslipV")
            {
                // A second payslip layout over the same data.
                DataTable ddd = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rds = new ReportDataSource("MonthlySalaryStatementsDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports_Spanish/Monthly_PaySlipV.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);


                this.ReportViewer1.LocalReport.Refresh();


            }
            if (Session["ReportName"] == "RDTdsDetailsReport")
            {

                // The TDS report reads its two bounds from Session["FYear"] and Session["TYear"]
                // as integers. Each must be numeric text or Convert.ToInt32 throws.
                DataTable ddd = BusinessObject.Select_TDSReport_Print(Convert.ToInt32(Session["FYear"].ToString()), Convert.ToInt32(Session["TYear"].ToString()));
                ReportDataSource rds = new ReportDataSource("TdsDetailsReportDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports_Spanish/TdsDetailsReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();


            }



            if (Session["ReportName"] == "OptLeaveTran")
            {
                String s_string;
                // Leave rows joined to the leave type by code, for employees in Temp_EmpId. The
                // code and value are shown as one text field, code then " / " then the value, and
                // the employee code is returned under the alias DeptId. Both sides of the date
                // range are parsed with style 103, so rptfrdt and rpttodt must be dd/mm/yyyy. A
                // year test on dateoffice is applied first.
                s_string = "Select Convert(char(10),T.dateOffice,103) as DateOffice, E.Empcode as DeptId,E.EmpName,D.Dept_Name,L.LTypeCode + ' / '+ CONVERT(varchar(10), t.LeaveValue) as LTypeCode ,l.LTypeName,    C.CompanyName,B.Branch_Name   from Tran_Attendance T,Mst_Employee E,Mst_LeaveType L,Mst_Department D,Mst_Company C,Mst_Branch B,Temp_EmpId T1    WHere T.EmpId=E.EmpId and T.LeaveCode=l.LTypeCode   ANd E.DeptId=D.DeptId and    C.companyId=E.CompanyId and b.BranchId=E.BranchId  and T.EmpId=T1.EmpId      and year(t.dateoffice) between @FromYear and @ToYear   and convert(datetime,Convert(char(10),T.dateOffice,103),103)  Between  convert(datetime,@FromDate,103) and  convert(datetime,@ToDate,103)  ";
                // The upper year is Substring(6,4) of rpttodt, the yyyy of a dd/mm/yyyy string.
                // The lower year comes from the separate "year" session entry.
                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), s_string, new SqlParameter("@FromYear", Session["year"].ToString()), new SqlParameter("@ToYear", Session["rpttodt"].ToString().Substring(6, 4)), new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
                ReportDataSource rds = new ReportDataSource("Monthly_Leave_TransactionDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/Monthly_Leave_Transaction.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "YearlyLeaveBalance")
            {
                String ffrmdt;
                // The year is taken as the first four characters of rptfrdt, so this block expects
                // the date to begin with yyyy.
                ffrmdt = Session["rptfrdt"].ToString().Substring(0, 4);

                String Str;
                // For each opening balance in the year, consumption is the sum of LeaveValue for
                // the same leave code and employee in that year, with none counted as 0 through
                // isnull. Balance is opening minus consumption: an opening of 12 with days of 1
                // and 0.5 taken gives 10.5. Rows with a blank leave code are excluded, and only
                // employees in temp_empid appear.
                Str = "Select Distinct  Emp.EmpCode ,emp.CardNo,emp.EmpName  ,m.Opening,(select isnull(sum(LeaveValue),0) as TotalConsume from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=@Year) as Consume,m.Opening-(select isnull(sum(LeaveValue),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=@Year) as Balance, m.LTypeCode as Leave ,b.Branch_Name,c.CompanyName,d.Dept_Name ,desig.Desig_Name, 'temp1' as temp1,'Temp2' as temp2 ,'Temp3' as temp3,'temp4' as temp4 from  Mst_LeaveOpening m  ,Mst_Employee Emp,Mst_Branch b,Mst_company c, Mst_Department d ,Mst_Designation desig, temp_empid tt  where  YearNo=@Year  ANd m.LTypeCode<>'' and  Emp.BranchId=b.BranchId and emp.companyid=c.companyid and emp.DeptId=d.DeptId  and emp.DesigId=desig.desigid  And m.empid=emp.EmpId   and m.empid=tt.empid ";

                // The same @Year value drives the YearNo filter and both consumption subqueries.
                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), Str, new SqlParameter("@Year", ffrmdt));

                ReportDataSource rds = new ReportDataSource("YearlyLeaveBalanceReportDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/YearlyLeaveBalanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "DailyRdPerformancewithLeave")
            {
                // Performance with leave over the range, bound under
                // MonthlyPerformanceLeaveReportDataSet to the daily leave layout.
                DataTable ddd = BusinessObject.MonthlyPerformanceWithLeaveReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rds = new ReportDataSource("MonthlyPerformanceLeaveReportDataSet", ddd);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/DailyPerformanceLeaveReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                this.ReportViewer1.LocalReport.Refresh();


            }

            if (Session["ReportName"] == "MonthlyBreakwisePerformance")
            {


                // Calls the break report procedure by name in a text command, passing the two
                // session bounds positionally.
                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " Select_BreakReport_Print   @FromDate,@ToDate", new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("BreaksReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/BreaksReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "BreakwisePerformance")
            {


                // The same procedure with @FromDate in both positions, giving a single-day break
                // report from one parameter.
                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " Select_BreakReport_Print   @FromDate,@FromDate", new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("BreaksReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Spanish/DailyBreaksReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

                this.ReportViewer1.LocalReport.Refresh();

            }



            if (Session["ReportName"] == "rdDistance")
            {

                // GPS route rows for one day, for employees in temp_empid, matched by card number.
                // Style 112 gives eight characters, yyyymmdd. char(10) pads them with two spaces,
                // which SQL Server ignores when comparing strings, so rptfrdt must be yyyymmdd.
                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112)=@FromDate  order by G.cardno", new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("GpsDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport_Spanish/GPSRouting.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                // The viewer is made visible explicitly here, as in the department and other GPS
                // blocks.
                ReportViewer1.Visible = true;
                this.ReportViewer1.LocalReport.Refresh();
            }







            if (Session["ReportName"] == "RdWorkinghrs")
            {





                // Same join as the route report. t1 holds the hh:mi of the first stamp and t2 the
                // hh:mi:ss of the second, so the duration layout gets both ends.
                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112)=@FromDate  order by G.cardno", new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("GpsDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport_Spanish/GPSDurationReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.Visible = true;
                this.ReportViewer1.LocalReport.Refresh();

            }




            if (Session["ReportName"] == "RdOtherReport")
            {
                // Location punch records that have an image, for employees in temp_empid, over a
                // yyyymmdd text range. Such strings compare correctly because they sort in date
                // order. t1 combines the dd/mm/yyyy date with the hh:mi time, t4 holds the
                // hh:mi:ss time padded to ten characters, and t5 carries the location.
                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName , convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2,'t3' as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID  And ImageData is not null  And Convert(char(10),Punchdatetime,112)  between @FromDate and  @ToDate order by G.Punchdatetime,  G.cardno", new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("GpsPhotoReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport_Spanish/GpsPhotoReport.rdlc";

                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.Visible = true;
                this.ReportViewer1.LocalReport.Refresh();
            }


            if (Session["ReportName"] == "rdmonthlyDistance")
            {

                // The monthly route has no temp_empid join, so it covers every employee whose card
                // matches a GPS row. Its bounds must be yyyymmdd text.
                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112) between  @FromDate  and @ToDate  order by Punchdatetime1,G.cardno", new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("GpsDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport_Spanish/GPSRoutingmonthly.rdlc";

                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.Visible = true;
                this.ReportViewer1.LocalReport.Refresh();
            }







            if (Session["ReportName"] == "RdmonthlyWorkinghrs")
            {






                // The monthly duration report, again over all employees, but this range is parsed
                // as mm/dd/yyyy dates rather than compared as yyyymmdd text. So its session format
                // differs from the monthly route report.
                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And convert(datetime,Convert(char(10),Punchdatetime1,101),101) between convert(datetime,@FromDate,101) and convert(datetime,@ToDate,101)  order by Punchdatetime1,G.cardno", new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("GpsDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport_Spanish/GPSDurationMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.Visible = true;
                this.ReportViewer1.LocalReport.Refresh();

            }






            if (Session["ReportName"] == "RdmonthlyOtherReport")
            {
                // The monthly photo report covers all employees with image-bearing location
                // punches, with a day-inclusive mm/dd/yyyy range. Rows are sorted by punch time
                // and then card.
                DataTable ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2,'t3' as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID  And ImageData is not null  And convert(datetime,Convert(char(10),Punchdatetime,101),101) between convert(datetime,@FromDate,101) and convert(datetime,@ToDate,101)  order by Punchdatetime,G.cardno", new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
                DataSet ds = new DataSet();
                ds.Tables.Add(ddd);
                ReportDataSource rds = new ReportDataSource("GpsPhotoReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport_Spanish/GpsPhotoMonthlyReport.rdlc";

                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.Visible = true;
                this.ReportViewer1.LocalReport.Refresh();
            }


        }
    }
    /// <summary>
    /// Leaves the report and sends the user to welcome.aspx. Response.Redirect ends the current
    /// response.
    /// </summary>
    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        // Returns to the page whose address is stored in Session["pagename"]. If that entry is
        // missing, ToString throws a NullReferenceException before any redirect happens.
        Response.Redirect(Session["pagename"].ToString());
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
    }
}
