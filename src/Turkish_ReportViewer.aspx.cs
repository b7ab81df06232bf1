/*
 * Builds one of many attendance, leave, payroll and GPS reports, or streams an Excel download,
 * chosen by the report key held in session. On the first request (not a postback), Page_Load makes
 * sure a user id is in session, then tests Session["ReportName"] against a long run of independent
 * if blocks. Most blocks get a DataTable from BusinessObject, from Database, or from the local
 * ExecuteParameterizedTable helper, then bind it to ReportViewer1's local RDLC report under the
 * data set name that report expects. The date bounds come from Session["rptfrdt"] and
 * Session["rpttodt"], and each block expects its own text layout for them. The two button handlers
 * only redirect.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Microsoft.Reporting.WebForms;
using TelreVo;

public partial class Turkish_ReportViewer : System.Web.UI.Page
{
    private string comp_name, comp_address, comp_phone;

    /// <summary>
    /// Runs one SQL text batch with the given parameters and returns every result row in a new
    /// in-memory DataTable. The command type stays Text, so the text can also be a bare stored
    /// procedure call with its arguments, as the AllIn_OutReport and break report blocks use. If no
    /// rows match, the table comes back with columns and no rows, not null. Any SQL error
    /// propagates to the caller.
    /// </summary>
    private static System.Data.DataTable ExecuteParameterizedTable(string connectionString, string commandText, params SqlParameter[] parameters)
    {
        // The connection and command are disposed when the block exits, even when Fill throws. The
        // returned table holds its own copy of the rows, so it stays usable after the connection
        // is gone.
        using (SqlConnection connection = new SqlConnection(connectionString))
        using (SqlCommand command = new SqlCommand(commandText, connection))
        {
            // Every caller builds new SqlParameter objects for each call. A parameter that already
            // belongs to another command's collection cannot be added again. Values built from
            // strings are sent as nvarchar, so every date conversion happens in the SQL text
            // through CONVERT with an explicit style.
            command.Parameters.AddRange(parameters);
            System.Data.DataTable table = new System.Data.DataTable();
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                // SqlDataAdapter.Fill opens the closed connection itself and closes it again
                // afterwards. No explicit Open call is needed here.
                adapter.Fill(table);
            }
            return table;
        }
    }

    /// <summary>
    /// Runs only the first request's work: the session check, report selection and data binding.
    /// The report key, date bounds, connection string and permission lists are all read from
    /// session, so the page that redirects here must set them first.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        
        Title = "Report->:Report Viewer";
        // Tells the browser not to cache the response. Each request then rebuilds the report from
        // the current session values, not from an earlier report's output.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // Postbacks, such as the cancel and save buttons below, skip all the report work. They
        // only run their click handlers.
        if (!this.IsPostBack)
        {
            // Without a user id in session the request is sent back to the start page. The return
            // makes sure none of the report blocks below run for this request.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            // Every report block follows the same pattern. It fetches a DataTable, wraps it in a
            // ReportDataSource, sets ReportPath to an RDLC file relative to the web application's
            // folder, adds the source and refreshes. The first ReportDataSource argument must
            // equal the data set name defined inside that RDLC, or the report fails to bind. The
            // blocks are separate if statements, not an else chain, so the key is tested against
            // each one in turn.
            if (Session["ReportName"] == "Department")
            {
                System.Data.DataTable dt = BusinessObject.SelectMst_DepartmentPrint();
                DataSet ds = new DataSet();
                // Adding the table to a DataSet makes ds.Tables[0] the very same table object. A
                // DataTable can belong to only one DataSet at a time, so passing a table that
                // already sits in another set would throw. Later blocks that pass dt straight to
                // ReportDataSource get the same result without this step.
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("DepartmentReport", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/DepartmentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                // Visible is set explicitly here and in the GPS blocks. The other blocks leave the
                // viewer's visibility as it already is.
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Desgnation")
            {
                System.Data.DataTable dt = BusinessObject.SelectMst_DesignationPrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                // The data set name "DesigReport" matches the RDLC file name here, but the binding
                // depends only on the data set defined inside DesigReport.rdlc.
                ReportDataSource rds = new ReportDataSource("DesigReport", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/DesigReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Branch")
            {
                // Branch_per holds a comma-separated list of branch ids that this user may see. An
                // empty list becomes "0", which keeps the IN clause valid. For example, "3,7"
                // yields in(3,7) and "" yields in(0). This block expects the key to be present,
                // because ToString on a null session value throws here.
                string idsBranchs = Session["Branch_per"].ToString();
                if (idsBranchs.Length <= 0)
                {
                    idsBranchs = "0";

                }
                // The id list is placed verbatim inside IN(...), so it must be a list of numbers
                // and commas. Rows come back sorted by branch name, and the report reads the name,
                // address, phone and e-mail columns.
                System.Data.DataTable dt1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), " SELECT [Branch_Name],[Address],[PhoneNo],[EmailId]  FROM dbo.Mst_Branch where BranchId in(" + idsBranchs + ") Order by [Branch_Name]  ");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt1);
                ReportDataSource rds = new ReportDataSource("DataSetBranch", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/ReportBranch.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Grade")
            {
                System.Data.DataTable dt = BusinessObject.SelectMst_GradePrint();


                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("DataSetGrade", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/ReportGrade.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "EmploymentType")
            {
                
                System.Data.DataTable dt = BusinessObject.SelectMst_EmploymentTypePrint();
                
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("DataSetEmploymentType", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/ReportEmploymentType.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
               
            }
            if (Session["ReportName"] == "ShiftDetail")
            {
                System.Data.DataTable dt1 = BusinessObject.SelectMst_ShiftPrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(dt1);
                ReportDataSource rds = new ReportDataSource("DataSetShiftDetails", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/ReportShiftDetails.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Company")
            {
                String idscompany = "";

                    // Company_per works like Branch_per: it is a comma-separated list of company
                    // ids, and an empty value is replaced by "0" so the IN clause stays valid. A
                    // missing key throws at ToString.
                    if (Session["Company_per"].ToString().Length > 0)
                    {
                        idscompany = Session["Company_per"].ToString();
                    }
                    else
                    {
                        idscompany = "0";
                    }
                

                // Only the listed companies are returned, sorted by name, with their registration
                // and tax number columns for the company report.
                System.Data.DataTable dt1=Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString()," SELECT [CompanyName],[Description],[Address],[PhoneNo] ,[Vat_No],[Pf_No],[Tan_No],[Reg_No],[Esi_No],[Pan_No]  FROM dbo.Mst_Company  Where Companyid in("+idscompany+")  Order by [CompanyName] ");
               
                DataSet ds = new DataSet();
                ds.Tables.Add(dt1);
                ReportDataSource rds = new ReportDataSource("CompanyReportDataset", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/CompanyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Holiday")
            {
                System.Data.DataTable dt1 = BusinessObject.SelectMst_HolidayPrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(dt1);
                ReportDataSource rds = new ReportDataSource("DataSetHoliDays", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/ReportHoliDays.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "LeaveType")
            {
                System.Data.DataTable dt1 = BusinessObject.SelectMst_LeaveTypePrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(dt1);
                ReportDataSource rds = new ReportDataSource("DataSetLeaveType", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/ReportLeaveType.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "Employee")
            {
                String idstemp = "";
                // Unlike the Branch block, this one tolerates a missing Branch_per. It stores "0"
                // back into session, so later requests in the same session see a value, and it
                // filters with in(0).
                if(Session["Branch_per"]!=null)
                {
                idstemp = Session["Branch_per"].ToString();

                if (idstemp.Length == 0)
                {
                    idstemp = "0";
                }
                }
                else
                {
                    Session["Branch_per"] = "0";
                    idstemp = "0";
                }

                // The comma-separated join acts as an inner join across seven tables. An employee
                // appears only when their company, department, designation, branch, office time
                // policy and shift rows all exist. Dates are formatted with style 103 as
                // dd/mm/yyyy. The employee's PhoneNo is returned under the alias ShiftName, next
                // to the real g.ShiftName column.
                System.Data.DataTable dt1=Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(),"   select a.PhoneNo as ShiftName ,empname,FatherName,EmpCode,CardNo,convert(char(10),DateofJoin,103) as DateofJoin,   convert(char(10),ShiftStartDate,103) as ShiftStartDate,  b.CompanyName,c.Dept_Name,d.Desig_Name,e.Branch_Name,f.OfficeTimePolicyName,  g.ShiftName,a.ShiftType,g.FirstOffDay,g.SecondOffDayType,g.SecondOffDay,g.SecondWeekOffDays  From dbo.mst_employee a,dbo.Mst_Company b,dbo.Mst_Department C,dbo.Mst_Designation d,dbo.Mst_Branch e,   dbo.Mst_EmpOfficeTime f,dbo.Mst_Shift g  where a.CompanyId=b.CompanyId and a.DeptId =c.DeptId and a.DesigId=d.DesigId  and a.branchid=e.BranchId and a.OTimePoliceId =f.OTimePoliceId and a.shiftid=g.ShiftId and a.branchid in("+idstemp+") order by EmpCode   ");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt1);
                ReportDataSource rds = new ReportDataSource("DataSetEmployeeReport", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/ReportEmployee.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "Emptimepolicy")
            {
                // The office time policy list comes from BusinessObject with no filter values
                // taken from session.
                System.Data.DataTable dt = BusinessObject.Selectmst_employeeTimePolicyPrint();
                
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("DataSetOfficeTomePolicy", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/ReporOfficeTimePolicy.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Dailyperfomence")
            {

                // The daily BusinessObject reports receive rptfrdt as raw text. Any parsing or
                // format rule for it lies inside those methods.
                System.Data.DataTable dt = BusinessObject.Select_DailyPerformanceReportPrint(Session["rptfrdt"].ToString());

                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("ReportDailyperfomenceDs1", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/ReportDailyperfomence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyAttendence")
            {
                System.Data.DataTable dt = BusinessObject.Select_DailyAttendenceReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("DataSetDailyAttendence", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/ReportDailyAttendence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "NytShiftReportWithDate")
            {



                // The filter compares the attendance day formatted with style 103 (dd/mm/yyyy) to
                // @FromDate as text, so rptfrdt must already be in dd/mm/yyyy form for this
                // report. Only employees whose id is in Temp_EmpId appear. DISTINCT collapses
                // repeated rows from the joins. Each row carries the literal 't' in temp1 to
                // temp6.
                string s="select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,convert(char(10),IN1,103)as Datein,convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,103)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(varchar(10),t.dateoffice,103)=@FromDate order by e.empcode,e.cardno   ";
             
                // The date is sent as a parameter, not placed in the SQL text.
                System.Data.DataTable dt1=ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString(),s,
                    new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));
               
                DataSet ds = new DataSet();
                ds.Tables.Add(dt1);
                ReportDataSource rds = new ReportDataSource("DailyNytReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/DailyNytReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();


            }

            if (Session["ReportName"] == "MNytShiftReportWithDate")
            {


                // Both sides of BETWEEN are turned into dates with style 101 (mm/dd/yyyy), so
                // rptfrdt and rpttodt must be in that layout here. The attendance day goes through
                // varchar(10) first, which drops its time. For example, a row stamped 18:30 on the
                // last day becomes midnight of that day and still falls inside the range, so both
                // ends include whole days. Datein and DateOut use style 120, giving yyyy-mm-dd
                // instead of the daily report's dd/mm/yyyy.
                string s = "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,  convert(char(10),IN1,120)as Datein,convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,120)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,@FromDate,101)  And  convert(datetime,@ToDate,101) order by e.empcode,e.cardno   ";

                System.Data.DataTable dt1 = ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString(), s,
                    new SqlParameter("@FromDate", Session["rptfrdt"].ToString()),
                    new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

                DataSet ds = new DataSet();
                ds.Tables.Add(dt1);
                // This uses the same data set name as the daily night shift block, so both RDLC
                // files define a data set with that name. Only the layout file differs.
                ReportDataSource rds = new ReportDataSource("DailyNytReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/MonthlyNytReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();


            }
            if (Session["ReportName"] == "MNytShiftReportWithDate1")
            {

                
                // Builds the rows for a spreadsheet download instead of an RDLC report. ROW_NUMBER
                // ordered by employee code fills the S.N. column. The quoted aliases become the
                // column headers the user sees. The Middle Name and Last Name columns are always
                // empty strings. The date range uses style 101 in the same way as the monthly
                // night shift report.
                string datatable = "select  Distinct ROW_NUMBER() Over (Order by empcode) As [S.N.],e.empcode  'Emp ID',e.Empname as ' First Name' ,'' as 'Middle Name' ,'' as 'Last Name', convert(char(10),IN1,120) as 'Date Of Month',convert(char(5),IN1,108)as 'Arrival Time',convert(char(5),OUT2,108) as 'Departure Time',  dbo.convertTime(t.HOURSWORKED) AS 'Total working Hrs in a day' from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,@FromDate,101)  And  convert(datetime,@ToDate,101) order by e.empcode   ";
                System.Data.DataTable dt = ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString(),datatable,
                    new SqlParameter("@FromDate", Session["rptfrdt"].ToString()),
                    new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

                DataSet ds = new DataSet();

                ds.Tables.Add(dt);

                // The DataGrid is created in code and never added to the page. Its only purpose is
                // to render the table as HTML markup for the download.
                System.Web.UI.WebControls.DataGrid DataGrid1 = new System.Web.UI.WebControls.DataGrid();

                DataGrid1.DataSource = dt;

                DataGrid1.DataBind();

                // DateTime.Now.Date turns into text through the current culture. The next line
                // removes any "/" separators that text contains before it goes into the header.
                string lstrCSVFileName = "BooksList-" + DateTime.Now.Date + ".xls";

                lstrCSVFileName = lstrCSVFileName.Replace("/", "");

                // Clearing the buffered output first makes the download contain only the style
                // block and the table, not the page markup rendered so far.
                Response.ClearContent();

                Response.Buffer = true;

                Response.AddHeader("content-disposition", "attachment; filename=" + lstrCSVFileName);

                // The content is an HTML table, not a binary workbook. The Excel content type and
                // the .xls name make the browser hand it to a spreadsheet program.
                Response.ContentType = "application/vnd.ms-excel";

                // Turning off view state keeps the hidden view state field out of the downloaded
                // content.
                this.EnableViewState = false;

                System.IO.StringWriter sw = new System.IO.StringWriter();

                System.Web.UI.HtmlTextWriter hw = new System.Web.UI.HtmlTextWriter(sw);

                DataGrid1.HeaderStyle.Font.Bold = true;

                DataGrid1.RenderControl(hw);

                // This inline style gives the exported table dotted borders and centered cells
                // when the spreadsheet program opens the HTML.
                Response.Write("<style> TABLE { border:dotted 1px #999; } TD { border:dotted 1px #D5D5D5; text-align:center } </style>");

                Response.Write(sw.ToString());
                // Response.End stops the request here. The remaining report blocks and the normal
                // page rendering do not run, so the response holds only the exported table.
                Response.End();
                DataGrid1 = null;


            }

            if (Session["ReportName"] == "DailyPresent")
            {
                // DailyPresent uses the ...Print1 variant, while dailyAbsent uses
                // Select_DailyAbsetismReportPrint. Both take only rptfrdt.
                System.Data.DataTable dt = BusinessObject.Select_DailyAbsetismReportPrint1(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("DataSetDailyPresent", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/ReportDailyPresent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "dailyAbsent")
            {
                System.Data.DataTable dt = BusinessObject.Select_DailyAbsetismReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("DailyAbsentReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/DailyAbsentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "DailyPunhingreport")
            {



                // The attendance day is formatted with style 101 and compared as text, so rptfrdt
                // must be mm/dd/yyyy here and is trimmed first. Right(CONVERT(VARCHAR(5),x,108),7)
                // keeps the whole five-character hh:mi text. The timeloss column is the minutes
                // between out1 and in2 minus the scheduled lunch length. For example, out 13:00
                // and back 13:50 gives 50, a 13:00 to 13:30 lunch gives 30, and timeloss is 20
                // minutes before dbo.convertTime formats it. The eighteen punch columns come back
                // as temp1 to temp4 and punch5 to punch18.
                System.Data.DataTable dt123 = ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString().Trim(), "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime], Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks], Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay], Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate, Ta.LEAVECODE as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as CompanyName,dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as Branch_Name, Ta.LUNCHLATEARRIVAL,ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED,des.Desig_name,Right(CONVERT(VARCHAR(5),Ta.punch1,108),7)    as temp1,Right(CONVERT(VARCHAR(5),Ta.punch2,108),7)    as temp2,Right(CONVERT(VARCHAR(5),Ta.punch3,108),7)    as temp3,Right(CONVERT(VARCHAR(5),Ta.punch4,108),7)    as temp4,Right(CONVERT(VARCHAR(5),Ta.Punch5,108),7) as punch5,Right(CONVERT(VARCHAR(5),Ta.Punch6,108),7) as punch6,Right(CONVERT(VARCHAR(5),Ta.Punch7,108),7) as punch7,Right(CONVERT(VARCHAR(5),Ta.Punch8,108),7) as punch8,Right(CONVERT(VARCHAR(5),Ta.Punch9,108),7) as punch9,Right(CONVERT(VARCHAR(5),Ta.Punch10,108),7) as punch10,Right(CONVERT(VARCHAR(5),Ta.Punch11,108),7) as punch11,Right(CONVERT(VARCHAR(5),Ta.Punch12,108),7) as punch12,Right(CONVERT(VARCHAR(5),Ta.Punch13,108),7) as punch13,Right(CONVERT(VARCHAR(5),Ta.Punch14,108),7) as punch14,Right(CONVERT(VARCHAR(5),Ta.Punch15,108),7) as punch15,Right(CONVERT(VARCHAR(5),Ta.Punch16,108),7) as punch16,Right(CONVERT(VARCHAR(5),Ta.Punch17,108),7) as punch17,Right(CONVERT(VARCHAR(5),Ta.Punch18,108),7) as punch18 FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,dbo.Mst_Designation des,dbo.Temp_EmpId e where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId and des.desigid=me.desigid and convert(varchar(10),ta.dateoffice,101)=@FromDate",
                    new SqlParameter("@FromDate", Session["rptfrdt"].ToString().Trim()));

                DataSet ds = new DataSet();
                ds.Tables.Add(dt123);
                ReportDataSource rds = new ReportDataSource("AllinOutDataSet2", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/AllInoutReportNew.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyPunhingreport")
            {

                // Swaps the first two fields of a slash-separated date: text laid out as
                // AB/CD/EFGH becomes CD/AB/EFGH. Both session values must be at least ten
                // characters long, or Substring throws ArgumentOutOfRangeException.
                string dta1 = Session["rptfrdt"].ToString().Substring(3, 2) + "/" + Session["rptfrdt"].ToString().Substring(0, 2) + "/" + Session["rptfrdt"].ToString().Substring(6, 4);
                string datee1 = Session["rpttodt"].ToString().Substring(3, 2) + "/" + Session["rpttodt"].ToString().Substring(0, 2) + "/" + Session["rpttodt"].ToString().Substring(6, 4);

                // The range filter uses the raw rptfrdt and rpttodt with style 101. The swapped
                // strings are not used for filtering. They appear only as text in the output,
                // @ToDateDmy under the OTAmount alias and @FromDateDmy under the timeloss alias,
                // so the monthly layout reads them from those fields. Rows are ordered by
                // attendance day.
                System.Data.DataTable dt1 = ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString().Trim(), "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime], Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks], Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], @ToDateDmy AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay], Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate, Ta.LEAVECODE as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as CompanyName,@FromDateDmy as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as Branch_Name, Ta.LUNCHLATEARRIVAL,ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED,des.Desig_name,Right(CONVERT(VARCHAR(5),Ta.punch1,108),7)    as temp1,Right(CONVERT(VARCHAR(5),Ta.punch2,108),7)    as temp2,Right(CONVERT(VARCHAR(5),Ta.punch3,108),7)    as temp3,Right(CONVERT(VARCHAR(5),Ta.punch4,108),7)    as temp4,Right(CONVERT(VARCHAR(5),Ta.Punch5,108),7) as punch5,Right(CONVERT(VARCHAR(5),Ta.Punch6,108),7) as punch6,Right(CONVERT(VARCHAR(5),Ta.Punch7,108),7) as punch7,Right(CONVERT(VARCHAR(5),Ta.Punch8,108),7) as punch8,Right(CONVERT(VARCHAR(5),Ta.Punch9,108),7) as punch9,Right(CONVERT(VARCHAR(5),Ta.Punch10,108),7) as punch10,Right(CONVERT(VARCHAR(5),Ta.Punch11,108),7) as punch11,Right(CONVERT(VARCHAR(5),Ta.Punch12,108),7) as punch12,Right(CONVERT(VARCHAR(5),Ta.Punch13,108),7) as punch13,Right(CONVERT(VARCHAR(5),Ta.Punch14,108),7) as punch14,Right(CONVERT(VARCHAR(5),Ta.Punch15,108),7) as punch15,Right(CONVERT(VARCHAR(5),Ta.Punch16,108),7) as punch16,Right(CONVERT(VARCHAR(5),Ta.Punch17,108),7) as punch17,Right(CONVERT(VARCHAR(5),Ta.Punch18,108),7) as punch18 FROM dbo.Tran_Attendance AS Ta " +
 ",dbo.Mst_Employee AS me" +
 ", dbo.Mst_Department,dbo.Mst_Designation des,dbo.Temp_EmpId e" +
" where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId " +
 "and des.desigid=me.desigid and convert(datetime,convert(varchar(10),ta.dateoffice,101),101) between convert(datetime,@FromDate,101)  and convert(datetime,@ToDate,101)  order by  dateoffice",
                    new SqlParameter("@FromDate", Session["rptfrdt"].ToString().Trim()),
                    new SqlParameter("@ToDate", Session["rpttodt"].ToString()),
                    new SqlParameter("@FromDateDmy", dta1),
                    new SqlParameter("@ToDateDmy", datee1));

                DataSet ds = new DataSet();
                ds.Tables.Add(dt1);
                ReportDataSource rds = new ReportDataSource("AllinOutDataSet2", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/AllInoutReportNewMonthly.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();

              
            }
            if (Session["ReportName"] == "Accessreportwithlocation")
            {



                // Joins raw machine punches to employees by card number and to the machine table
                // by machine number. The branch name is returned as Location. Unlike the
                // attendance reports, this query does not filter by Temp_EmpId. The bounds are
                // mm/dd/yyyy (style 101), and the visit date and time use styles 103 and 108.
                System.Data.DataTable dt123 = ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString().Trim(), "select  t.MachineNo,Branch_name as Location,Empcode,empname as EmployeeName,convert(char(10),punchdatetime,103) as 'Visit-Date',convert(char(5),punchdatetime,108) as 'Visit-Time' from  tran_machinerawpunch t , mst_employee e, mst_machineType1 m ,mst_branch B where t.cardno=e.cardno and e.branchid=B.branchid    And  m.machineno=t.machineno and  convert(datetime,convert(varchar(10),punchdatetime,101),101)  Between  convert(datetime,@FromDate,101) And   convert(datetime,@ToDate,101) Order by Empcode , punchdatetime",
                    new SqlParameter("@FromDate", Session["rptfrdt"].ToString()),
                    new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

                DataSet ds = new DataSet();
                ds.Tables.Add(dt123);
                ReportDataSource rds = new ReportDataSource("DailypunchingDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/AccessReportwithlocation.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            
            if (Session["ReportName"] == "DailyOverTime")
            {
                // DailyOverTime and Dailyovertimesummay get the same data from the same method.
                // Only the data set name and the layout differ.
                System.Data.DataTable dt = BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("DataSetDaily_ot_Time", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/ReportDaily_ot_Time.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Dailyovertimesummay")
            {
                System.Data.DataTable dt = BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("DataSetDailyOT", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/ReportDailyOTSummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyDepartmentwisesummary")
            {
                // The department-wise summary, late arrival and early departure reports below all
                // pass rptfrdt alone to their BusinessObject methods.
                System.Data.DataTable dt = BusinessObject.Select_DailyDeptwiseReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("DataSetDailyDepartmentwisesummary", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/ReportDailyDepartmentwisesummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyLateArrival")
            {
                System.Data.DataTable dt = BusinessObject.Select_DailyLateArrival(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("DataSetDailyLateArrival", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/ReportDailyLateArrival.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyEarlyDeparture")
            {
                System.Data.DataTable dt = BusinessObject.Select_DailyEarlyDeparture(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("DataSetDailyEarlyDeparture", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/ReportDailyEarlyDeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "DailyEarlyDeparture")
            {
                System.Data.DataTable dt = BusinessObject.Select_DailyEarlyDeparture(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("DataSetDailyEarlyDeparture", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/ReportDailyEarlyDeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "AllIn_OutReport")
            {
                // The text is a bare procedure call with @FromDate as its argument. SQL Server
                // accepts a procedure call without EXEC when it is the first statement in the
                // batch.
                System.Data.DataTable dt = ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Seelct_In_Out_Table_Print  @FromDate",
                    new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("DailyAll_InOutReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/DailyAll_InOutReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }


            if (Session["ReportName"] == "OutDutyReport")
            {
                // The daily break summary passes rptfrdt as both the start and the end. The third
                // argument separates the out-duty rows from the tea rows requested below with 1.
                // The monthly variants pass the same numbers with a real range.
                System.Data.DataTable dt = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 3);

                ReportDataSource rds = new ReportDataSource("TeaDailyReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/OutDutyDailyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "LunchReport")
            {
                // The day is matched as mm/dd/yyyy text (style 101), and @FromDate fills both the
                // fromDate and todate columns. Each break length comes from subtracting two
                // datetimes, formatting the result with style 120 and keeping characters 12 to 16,
                // which are hh:mi. For example, a 45-minute break gives 00:45. Only the time part
                // survives, so a span of 24 hours or more wraps around.
                System.Data.DataTable dt = ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select Empname,e.empid,e.cardno,e.empname,b.shiftcode,branch_name,companyname,dept_name,desig_name ,convert(char(10),dateoffice,103) as dateoffice, @FromDate as fromDate,@FromDate as todate,CONVERT(char(5),Break1in,108) as Break1in,CONVERT(char(5),Break1out,108) as Break1out,CONVERT(char(5),Break2in,108) as Brach2in,CONVERT(char(5),Break2out,108) as Break1out,SUBSTRING(CONVERT(VARCHAR(20),(Break1out - Break1in),120),12,5)AS dur1, SUBSTRING(CONVERT(VARCHAR(20),(Break2out - Break2in),120),12,5)AS dur2,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from BreakDetails  b , mst_employee e ,temp_empid t,mst_department dept,mst_designation des, mst_company c,mst_branch b1 where e.empid=b.empid   and t.empid=e.empid and e.deptid=dept.deptid and e.desigid=des.desigid and e.companyid=c.companyid and e.branchid=b1.branchid and convert(char(10),dateoffice,101)=@FromDate",
                    new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));
                
                ReportDataSource rds = new ReportDataSource("NewBreakWiseReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/NewBreakWiseReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "TearReport")
            {
                System.Data.DataTable dt = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 1);

                ReportDataSource rds = new ReportDataSource("TeaDailyReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/TeaDailyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();

               

            }
            if (Session["ReportName"] == "MonthlyTeaReport")
            {
                // This monthly variant passes a real range from rptfrdt to rpttodt, with the same
                // third argument as the daily tea report.
                System.Data.DataTable dt = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 1);

                ReportDataSource rds = new ReportDataSource("TeaDailyReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/TeaMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "MonthlyOutDutyReport")
            {
                System.Data.DataTable dt = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 3);

                ReportDataSource rds = new ReportDataSource("TeaDailyReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/OutDutyMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "MonthlyLunchReport")
            {
                // Same columns as the daily break query, but @ToDate fills todate. The day is
                // converted to a date with style 101 and checked with BETWEEN, so the whole last
                // day is included. Rows are ordered by attendance day.
                System.Data.DataTable dt = ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select Empname,e.empid,e.cardno,e.empname,b.shiftcode,branch_name,companyname,dept_name,desig_name ,convert(char(10),dateoffice,103) as dateoffice, @FromDate as fromDate,@ToDate as todate,CONVERT(char(5),Break1in,108) as Break1in,CONVERT(char(5),Break1out,108) as Break1out,CONVERT(char(5),Break2in,108) as Brach2in,CONVERT(char(5),Break2out,108) as Break1out,SUBSTRING(CONVERT(VARCHAR(20),(Break1out - Break1in),120),12,5)AS dur1, SUBSTRING(CONVERT(VARCHAR(20),(Break2out - Break2in),120),12,5)AS dur2,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from BreakDetails  b , mst_employee e ,temp_empid t,mst_department dept,mst_designation des, mst_company c,mst_branch b1 where e.empid=b.empid   and t.empid=e.empid and e.deptid=dept.deptid and e.desigid=des.desigid and e.companyid=c.companyid and e.branchid=b1.branchid and convert(datetime,convert(char(10),dateoffice,101),101) BETWEEN convert(datetime,@FromDate,101)  AND convert(datetime,@ToDate,101) ORDER BY  dateoffice",
                    new SqlParameter("@FromDate", Session["rptfrdt"].ToString()),
                    new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

                ReportDataSource rds = new ReportDataSource("NewBreakWiseReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/monthlyNewBreakWiseReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Dailymanualpunch")
            {
                // The daily manual punch report reuses the monthly method and the monthly RDLC,
                // with rptfrdt as both ends of the range.
                System.Data.DataTable dt = BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());

                ReportDataSource rds = new ReportDataSource("MonthlyManualPunchDs", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/MonthlyManualPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "DailyManualrawData")
            {
                // The machine punch method also receives rptfrdt twice, which limits it to one
                // day.
                System.Data.DataTable dt = BusinessObject.Select_DailyMachinePunch(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("DailyMachinePunchDs", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/ReportDailyMachinePunch.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "DailyMissPunch")
            {
                System.Data.DataTable dt = BusinessObject.Select_DailyMissPunch(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("DailyMissingPunchDs", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/DailyMissingPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "Monthlymainattendence")
            {
                System.Data.DataTable dt = null;
                // Rearranges text laid out like YYYY-MM-DD into MM/DD/YYYY by character position:
                // characters 5 to 6 give the month, 8 to 9 the day and 0 to 3 the year. This
                // report therefore expects rptfrdt and rpttodt to start with a four-digit year,
                // unlike the blocks above that slice dd/mm/yyyy.
                string dta = Session["rptfrdt"].ToString().Substring(5,2) + "/" + Session["rptfrdt"].ToString().Substring(8, 2) + "/" + Session["rptfrdt"].ToString().Substring(0, 4);
                string datee = Session["rpttodt"].ToString().Substring(5, 2) + "/" + Session["rpttodt"].ToString().Substring(8, 2) + "/" + Session["rpttodt"].ToString().Substring(0, 4);

                // Filters on the rearranged mm/dd/yyyy bounds with style 101. It also requires
                // year(dateoffice) to lie between the first four characters of each session value.
                // TotalEmp repeats the count of Temp_EmpId rows on every row. temp3 holds the
                // first three letters of the weekday name in the server's language. temp1 and
                // temp2 carry the rearranged bound strings, since @FromDate and @ToDate are
                // already text. Rows are ordered by employee id, then day.
                dt = ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString(), "SELECT   me.EmpCode   AS PayCode,me.Empname, dept.Dept_name, ta.presentvalue,Ta.OTDuration as OverTime, ta.absentvalue,ta.leaveValue as Leave,Ta.SHIFTATTENDED AS Shift,ta.HoursWorked as Hours_Worked,Holiday_Value as Holiday, Wo_Value as WO,Right(CONVERT(VARCHAR(20),Ta.SHIFTSTARTTIME,100),7) AS [ShiftStartTime],  Ta.IN1 AS [InTime], Ta.OUT2 AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],BSalary,Ta.STATUS AS Status,  dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival],Ta.LATEARRIVAL as [Clatearrival], dbo.convertTime(Ta.OTDURATION) AS [OTDuration1],ta.otduration as [cotduration],Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival],Ta.EARLYARRIVAL  as [earlyarrival1],dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], ta.earlydeparture as [cearlydeparture],dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLunchHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],  ta.dateoffice  as PerformanceDate, Ta.LEAVECODE as Leave1 , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,dbo.convertTime(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME)) as BreakTime,dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, Ta.LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL ,ta.LEAVEVALUE as Cleave,ta.ABSENTVALUE as CAbsent,ta.presentvalue as Cpresent,(select count(*) from  Temp_EmpId) as TotalEmp , Day(dateoffice) as Days,isnull(Right(CONVERT(VARCHAR(5),Ta.IN1,108),7),'') AS [InTime1] , Ta.OUT2 AS OutTime1,Branch_Name ,c.CompanyNAme,c.address as CompanyAddress,convert(char(10),@FromDate,103) as temp1,convert(char(10),@ToDate,103) as temp2,left(DATENAME(dw,dateoffice),3)  as temp3,'t1' as temp4,'t1' as temp5,'t1' as temp6 FROM dbo.Tran_Attendance AS Ta " +
                 ", dbo.Mst_Employee AS me" +
                 ", dbo.Mst_Department DEPT" +
                 ",Temp_EmpId as e, Mst_Branch as  b,Mst_Company as c WHERE me.empid =ta.empid and  me.empid =e.empid and me.deptid =dept.deptid" +
                 " and  convert(datetime,convert(varchar,ta.dateoffice,101),101) between convert(datetime,@FromDate,101) and  convert(datetime,@ToDate,101) " +
                 " And  me.Branchid=b.branchID And me.CompanyId=c.CompanyID  and  year(dateoffice) between @FromYear and @ToYear order By me.empid,ta.dateoffice  ",
                    new SqlParameter("@FromDate", dta),
                    new SqlParameter("@ToDate", datee),
                    new SqlParameter("@FromYear", Session["rptfrdt"].ToString().Substring(0, 4)),
                    new SqlParameter("@ToYear", Session["rpttodt"].ToString().Substring(0, 4)));
                // The data set name matches the one the monthly performance layouts use, but the
                // table here has this query's own columns.
                ReportDataSource rds = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/MonthlyAttendanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);

            }


            if (Session["ReportName"] == "Monthlymainperformencenewfile")
            {
                // The two Bravonia methods differ only in their Single suffix. Each feeds a
                // matching RDLC under the same data set name.
                System.Data.DataTable dt = BusinessObject.Select_monthlysubAttendenceReportPrintBravonia(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rds = new ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/Select_MonthlySubPerformanceReport_BravoniaNN.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlymainperformencenewfileSingle")
            {
                System.Data.DataTable dt = BusinessObject.Select_monthlysubAttendenceReportPrintBravoniaSingle(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rds = new ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/Select_MonthlySubPerformanceReport_BravoniaNNSingle.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "Monthlymainperformence")
            {
                // Select_monthlysubAttendenceReportPrint with rptfrdt and rpttodt feeds several
                // layouts under one data set name: the monthly performance, vertical performance,
                // Form25 and overtime summary reports here, and the salary statement later under
                // another name.
                System.Data.DataTable dt = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rds = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/MonthlyPerformanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "RdVerticalPerformance")
            {
                System.Data.DataTable dt = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rds = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/VerticalMonthlyPerformanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlymainperformencenewfile")
            {
                System.Data.DataTable dt = BusinessObject.Select_monthlysubAttendenceReportPrintBravonia(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rds = new ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/Select_MonthlySubPerformanceReport_BravoniaNN.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlyform25")
            {
                System.Data.DataTable dt = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rds = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/Form25.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlymainovertimesummary")
            {
                System.Data.DataTable dt = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rds = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/MonthlyPerformanceotReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "E-StatffWorkingDurationreport")
            {
                // The E and W staff keys share one RDLC and differ only in the third argument
                // passed to the method: "2" here and "1" below.
                System.Data.DataTable dt = BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), "2");

                ReportDataSource rds = new ReportDataSource("ReportSubMonthlyperformenceDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/Report_exe_Staff_monthlyperformence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "W-StatffWorkingDurationreport")
            {
                System.Data.DataTable dt = BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), "1");

                ReportDataSource rds = new ReportDataSource("ReportSubMonthlyperformenceDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/Report_exe_Staff_monthlyperformence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "monthlymainpresentreport")
            {


                System.Data.DataTable dt = BusinessObject.Select_MonthlyPersentReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                // Renaming the table has no effect on binding. The report binds through the data
                // set name passed to ReportDataSource.
                dt.TableName = "ss";
                ReportDataSource rds = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/ReportMonthlyPresent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "monthlymainabsentreport")
            {
                System.Data.DataTable dt = BusinessObject.Select_MonthlyAbsentReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                dt.TableName = "ss";
                ReportDataSource rds = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/ReportMonthlyAbsent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlymainearlydeparture")
            {
                // The early departure and late arrival monthly reports each get their rows from
                // their own BusinessObject method for the same range.
                System.Data.DataTable dt = BusinessObject.Select_MonthlyEarlydeparture(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rds = new ReportDataSource("ReportsubmonthlyearlydepartureDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/Reportsubmonthlyearlydeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "monthlymainlatearrival")
            {
                System.Data.DataTable dt = BusinessObject.Select_latearrival(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rds = new ReportDataSource("ReportsubmonthlylatearrivalDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/Reportsubmonthlylatearrival.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "OptEmpwiseinExcel")
            {
                // Slashes are removed to match the yyyymmdd text produced by style 112 in the
                // query. For example, YYYY/MM/DD becomes YYYYMMDD, so this export expects rptfrdt
                // with the year first. Both bounds are built from rptfrdt, so the range covers
                // that one day.
                String F = Session["rptfrdt"].ToString().Replace("/", "");
                String F1 = Session["rptfrdt"].ToString().Replace("/", "");

                // The yyyymmdd strings sort in date order, so BETWEEN on text works as a day
                // range. The Status column shows 'Present' only when the stored status is 'P'; any
                // other value, including null, shows 'Absent'.
                System.Data.DataTable dt123 = ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString(), "SELECT   convert(varchar,ta.dateoffice,103) as Date, me.EmpCode AS 'Employee Code',  me.EmpName AS 'Employee Name',dept_name as Department ,convert(char(3),Ta.SHIFTATTENDED) AS Shift,  Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime],dbo.convertTime(Ta.HOURSWORKED) AS Duration,dbo.convertTime(Ta.LATEARRIVAL) AS 'Late By', dbo.convertTime(Ta.EARLYDEPARTURE) as 'Early By',CASE WHEN ta.Status='P' THEN 'Present' ELSE 'Absent' END  as Status ,dbo.convertTime(Ta.OTDURATION) AS Overtime FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e  where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between @FromDate and @ToDate ",
                    new SqlParameter("@FromDate", F),
                    new SqlParameter("@ToDate", F1));
                DataSet ks = new DataSet();
                // When the query returns no rows, nothing is written and the request falls through
                // to normal page rendering with no report bound.
                if (dt123.Rows.Count > 0)
                {
                    string filename;
                    filename = "EmployeeLIst.xls";
                    System.IO.StringWriter tw = new System.IO.StringWriter();
                    System.Web.UI.HtmlTextWriter hw = new System.Web.UI.HtmlTextWriter(tw);
                    // As in the earlier export, an off-page DataGrid renders the rows as an HTML
                    // table. The spreadsheet program opens it because of the Excel content type
                    // and the .xls file name.
                    System.Web.UI.WebControls.DataGrid dgGrid = new System.Web.UI.WebControls.DataGrid();
                    dgGrid.DataSource = dt123;
                    dgGrid.DataBind();
                    dgGrid.RenderControl(hw);
                    Response.ContentType = "application/vnd.ms-excel";
                    Response.AppendHeader("Content-Disposition",
                        "attachment; filename=" + filename);
                    this.EnableViewState = false;
                    Response.Write(tw.ToString());
                    // Response.End stops the request, so no later block runs and the page markup
                    // is not appended after the table.
                    Response.End();
                }


            }
            if (Session["ReportName"] == "DailyEmpDateWiseSummary")
            {
                // The same yyyymmdd conversion is used as in the Excel export, with both bounds
                // taken from rptfrdt.
                string F = Session["rptfrdt"].ToString().Replace("/", "");
                string F1 = Session["rptfrdt"].ToString().Replace("/", "");

                // Several aliases carry other data: Leave holds me.companyId, BreakTime holds the
                // company name and LUNCHEARLYDEPARTURE holds the branch name. The
                // MonthlyDateWiseSummary layout reads those values under these field names.
                // OTDuration falls back to 0 when it is null.
                System.Data.DataTable dt123 =ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString(),"SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime],   Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],   Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture],   dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],isnull(Ta.OTDURATION,0) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],    Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate,  me.companyId as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as BreakTime,  dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL,  ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED  FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e  where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between @FromDate and @ToDate ",
                    new SqlParameter("@FromDate", F),
                    new SqlParameter("@ToDate", F1));
                DataSet ks = new DataSet();
                ks.Tables.Add(dt123);
                ReportDataSource rds = new ReportDataSource("ReportDailyperfomenceDs1", ks.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/MonthlyDateWiseSummary.rdlc";

                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "MonthlyOvertimeReport")
            {
                // The overtime, missed punch and manual punch monthly reports pass the full range
                // from rptfrdt to rpttodt to their BusinessObject methods.
                System.Data.DataTable dt = BusinessObject.Select_monthlyovertimeReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rds = new ReportDataSource("MonthlyOvertimeDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/MonthlyOvertimeReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyMissPunch")
            {
                System.Data.DataTable dt = BusinessObject.Select_MonthlyMissPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rds = new ReportDataSource("MonthyMissPunchDs", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/MonthyMissPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyManualPunch")
            {
                System.Data.DataTable dt = BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rds = new ReportDataSource("MonthlyManualPunchDs", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/MonthlyManualPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyMachinePunch")
            {
                // Machine punches are matched to employees by card number and limited to employee
                // ids listed in Temp_EmpId. The bounds use style 101, and rows are ordered by
                // punch time.
                System.Data.DataTable dt123 = ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString(),"Select ta.Tran_MachineRawPunchId,b.EmpName,b.CardNo,convert(varchar,ta.punchdatetime,103) as [PunchDate],convert(varchar(5),ta.punchdatetime,108)  as P_Day ,  ta.isManual,b.EmpCode as Paycode,ta.MachineNo  From Tran_MachineRawPunch ta ,Mst_Employee b where  b.empid in(select empid from Temp_EmpId) and  b.cardno=ta.cardno  and convert(datetime,convert(varchar,ta.punchdatetime,101),101)  between convert(datetime,@FromDate,101)   and convert(datetime,@ToDate,101)   Order By  ta.punchdatetime  ",
                    new SqlParameter("@FromDate", Session["rptfrdt"].ToString()),
                    new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
               
                ReportDataSource rds = new ReportDataSource("MonthlyMachinePunchDs", dt123);
              

                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/MonthlyMachinePunchReport.rdlc";

                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Select_LeaveDetail")
            {
                // The leave detail report uses rptfrdt for both ends, giving one day.
                // RdMonthlyLeaveDetails below uses the real range with a different layout.
                System.Data.DataTable dt = BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                ReportDataSource rds = new ReportDataSource("Select_LeaveDetailReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/Select_LeaveDetailReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "RdMonthlyLeaveDetails")
            {
                System.Data.DataTable dt = BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rds = new ReportDataSource("Select_LeaveDetailReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/Monthly_LeaveDetailReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "YearlyAbsent")
            {
                // The yearly reports read Session["Year"]. The leave balance method needs it as an
                // integer, and Convert.ToInt32 throws FormatException on non-numeric text.
                System.Data.DataTable dt = BusinessObject.Select_YearlyAbsentReport(Session["Year"].ToString());

                ReportDataSource rds = new ReportDataSource("YearlyAbsentDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/YearlyAbsentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Select_YearlyLeaveBal")
            {
                System.Data.DataTable dt = BusinessObject.Select_YearlyLeaveBal(Convert.ToInt32(Session["Year"].ToString()));

                ReportDataSource rds = new ReportDataSource("YearlyLeave_BalReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/YearlyLeave_BalReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "YearlyPresent")
            {
                System.Data.DataTable dt = BusinessObject.Select_YearlyPresentReport(Session["Year"].ToString());

                ReportDataSource rds = new ReportDataSource("YearlyPresentDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/YearlyPresentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyStatement")
            {
                System.Data.DataTable dt = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rds = new ReportDataSource("SalaryReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/SalaryReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdEsi")
            {
                // For the salary reports, rptfrdt and rpttodt must hold integer text, not dates,
                // because Convert.ToInt32 parses them. These reports all share
                // SelectTran_PaidSalaryDetailPrint and differ by layout, and partly by data set
                // name.
                System.Data.DataTable dt = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rds = new ReportDataSource("SalaryMonthlyStatementDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/ESIReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Overtime")
            {
                System.Data.DataTable dt = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rds = new ReportDataSource("SalaryMonthlyStatementDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/OtSalaryReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "RdPfStatement")
            {
                System.Data.DataTable dt = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rds = new ReportDataSource("SalaryMonthlyStatementDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/PfStatementReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdMonthlyStatement")
            {
                // The salary statement and payslip layouts are loaded from the SalaryReports
                // folder instead of Turkish_Report.
                System.Data.DataTable dt = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rds = new ReportDataSource("MonthlySalaryStatementsDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports/MonthlySalaryStatements.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdMonthlyStatement1")
            {
                System.Data.DataTable dt = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rds = new ReportDataSource("MonthlySalaryStatementsDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports/MonthlySalaryStatements1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Rdpayslip")
            {
                System.Data.DataTable dt = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rds = new ReportDataSource("MonthlySalaryStatementsDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports/Monthly_PaySlip.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdpayslipV")
            {
                System.Data.DataTable dt = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rds = new ReportDataSource("MonthlySalaryStatementsDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports/Monthly_PaySlipV.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }



            if (Session["ReportName"] == "RDTdsDetailsReport")
            {
                // The TDS report reads its own session keys, FYear and TYear, and both must parse
                // as integers.
                System.Data.DataTable dt = BusinessObject.Select_TDSReport_Print(Convert.ToInt32(Session["FYear"].ToString()), Convert.ToInt32(Session["TYear"].ToString()));
                ReportDataSource rds = new ReportDataSource("TdsDetailsReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports/TdsDetailsReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "OptLeaveTran")
            {

                // Each leave is shown as its type code, ' / ', and the leave value on that day.
                // The date range is compared with style 103, so rptfrdt and rpttodt must be
                // dd/mm/yyyy. The upper year bound is characters 6 to 9 of rpttodt, and the lower
                // one comes from Session["year"].
                String QString = "Select Convert(char(10),T.dateOffice,103) as DateOffice, E.Empcode as DeptId,E.EmpName,D.Dept_Name,L.LTypeCode + ' / '+ CONVERT(varchar(10), t.LeaveValue) as LTypeCode ,l.LTypeName,    C.CompanyName,B.Branch_Name   from Tran_Attendance T,Mst_Employee E,Mst_LeaveType L,Mst_Department D,Mst_Company C,Mst_Branch B,Temp_EmpId T1    WHere T.EmpId=E.EmpId and T.LeaveCode=l.LTypeCode   ANd E.DeptId=D.DeptId and    C.companyId=E.CompanyId and b.BranchId=E.BranchId  and T.EmpId=T1.EmpId      and year(t.dateoffice) between @Year and @ToYear   and convert(datetime,Convert(char(10),T.dateOffice,103),103)  Between  convert(datetime,@FromDate,103) and  convert(datetime,@ToDate,103)  ";
                System.Data.DataTable dt = ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString(), QString,
                    new SqlParameter("@Year", Session["year"].ToString()),
                    new SqlParameter("@ToYear", Session["rpttodt"].ToString().Substring(6, 4)),
                    new SqlParameter("@FromDate", Session["rptfrdt"].ToString()),
                    new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
                

                ReportDataSource rds = new ReportDataSource("Monthly_Leave_TransactionDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/Monthly_Leave_Transaction.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }





            if (Session["ReportName"] == "YearlyLeaveBalance")
            {

                // The year is the first four characters of rptfrdt, so this report expects a
                // year-first date.
                string year = Session["rptfrdt"].ToString().Substring(0, 4);
                // For each employee and leave type with an opening balance for that year, Consume
                // sums LeaveValue from attendance rows with that code in the year. isnull turns no
                // rows into 0. Balance is the opening minus that sum. For example, an opening of
                // 12 with leave rows of 1 and 0.5 gives Consume 1.5 and Balance 10.5. Rows with a
                // blank leave code are skipped.
                string QString = "Select Distinct  Emp.EmpCode ,emp.CardNo,emp.EmpName  ,m.Opening,(select isnull(sum(LeaveValue),0) as TotalConsume from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=@Year) as Consume,m.Opening-(select isnull(sum(LeaveValue),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=@Year) as Balance, m.LTypeCode as Leave ,b.Branch_Name,c.CompanyName,d.Dept_Name ,desig.Desig_Name, 'temp1' as temp1,'Temp2' as temp2 ,'Temp3' as temp3,'temp4' as temp4 from  Mst_LeaveOpening m  ,Mst_Employee Emp,Mst_Branch b,Mst_company c, Mst_Department d ,Mst_Designation desig, temp_empid tt  where  YearNo=@Year  ANd m.LTypeCode<>'' and  Emp.BranchId=b.BranchId and emp.companyid=c.companyid and emp.DeptId=d.DeptId  and emp.DesigId=desig.desigid  And m.empid=emp.EmpId   and m.empid=tt.empid ";


                System.Data.DataTable dt = ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString(), QString,
                    new SqlParameter("@Year", year));
                ReportDataSource rds = new ReportDataSource("YearlyLeaveBalanceReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/YearlyLeaveBalanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "DailyRdPerformancewithLeave")
            {
                // The same BusinessObject method also takes a range, but its output is shown with
                // the daily layout.
                System.Data.DataTable dt = BusinessObject.MonthlyPerformanceWithLeaveReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

               
                ReportDataSource rds = new ReportDataSource("MonthlyPerformanceLeaveReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/DailyPerformanceLeaveReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "MonthlyBreakwisePerformance")
            {

                // The procedure is called with the range from rptfrdt to rpttodt. The daily break
                // report below calls it with rptfrdt for both arguments and uses a different
                // layout.
                System.Data.DataTable dt = ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString(), " Select_BreakReport_Print   @FromDate,@ToDate",
                    new SqlParameter("@FromDate", Session["rptfrdt"].ToString()),
                    new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("BreaksReportDataSet", ds.Tables[0]);

                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/BreaksReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "BreakwisePerformance")
            {
                System.Data.DataTable dt = ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString(), " Select_BreakReport_Print   @FromDate,@ToDate",
                    new SqlParameter("@FromDate", Session["rptfrdt"].ToString()),
                    new SqlParameter("@ToDate", Session["rptfrdt"].ToString()));
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("BreaksReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Turkish_Report/DailyBreaksReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "rdDistance")
            {

                // The punch day is formatted with style 112 as yyyymmdd and compared as text. SQL
                // Server ignores trailing spaces in that comparison, so the char(10) padding does
                // not matter. rptfrdt must already be yyyymmdd, because it is passed unchanged.
                // Only Temp_EmpId employees are included, ordered by card number.
                System.Data.DataTable dt = ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112)=@FromDate  order by G.cardno",
                    new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("GpsDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSRouting.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "RdWorkinghrs")
            {

                // Same rows as the routing report, but t1 holds the first punch as hh:mi and t2
                // the second as hh:mi:ss, for the duration layout.
                System.Data.DataTable dt = ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112)=@FromDate  order by G.cardno",
                    new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("GpsDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSDurationReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "RdOtherReport")
            {

                // Reads location-tagged manual punches, keeping only rows that have image data. t1
                // combines dd/mm/yyyy and hh:mi, t4 holds the time and t5 the location text.
                System.Data.DataTable dt = ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName , convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2,'t3' as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID  And ImageData is not null  And Convert(char(10),Punchdatetime,112)=@FromDate  order by G.cardno",
                    new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("GpsPhotoReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GpsPhotoReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "rdmonthlyDistance")
            {
                // The monthly GPS routing query uses yyyymmdd text bounds with BETWEEN. Unlike the
                // daily version, it does not join temp_empid, so it returns rows for every
                // employee whose card number matches. Rows are ordered by first punch time, then
                // card number.
                System.Data.DataTable dt = ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112) between  @FromDate  and @ToDate  order by Punchdatetime1,G.cardno",
                    new SqlParameter("@FromDate", Session["rptfrdt"].ToString()),
                    new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("GpsDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSRoutingmonthly.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "RdmonthlyWorkinghrs")
            {

                // The monthly duration query converts the day with style 101, so its bounds must
                // be mm/dd/yyyy. The monthly routing query above uses yyyymmdd instead.
                System.Data.DataTable dt = ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And convert(datetime,Convert(char(10),Punchdatetime1,101),101) between convert(datetime,@FromDate,101) and convert(datetime,@ToDate,101)  order by Punchdatetime1,G.cardno",
                    new SqlParameter("@FromDate", Session["rptfrdt"].ToString()),
                    new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("GpsDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSDurationMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();

            }

            if (Session["ReportName"] == "RdmonthlyOtherReport")
            {
                // This monthly version of the photo punch query keeps only rows with image data
                // and uses mm/dd/yyyy bounds. Like the other monthly GPS queries, it does not
                // filter by Temp_EmpId.
                System.Data.DataTable dt = ExecuteParameterizedTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2,'t3' as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID  And ImageData is not null  And convert(datetime,Convert(char(10),Punchdatetime,101),101) between convert(datetime,@FromDate,101) and convert(datetime,@ToDate,101)  order by Punchdatetime,G.cardno",
                    new SqlParameter("@FromDate", Session["rptfrdt"].ToString()),
                    new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rds = new ReportDataSource("GpsPhotoReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GpsPhotoMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rds);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();

            }

        }
    }
    /// <summary>
    /// Leaves the viewer and goes to the welcome page. The report-related session values are left
    /// in place.
    /// </summary>
    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
    /// <summary>
    /// Returns to the page whose address is stored in Session["pagename"]. If that key is missing,
    /// ToString throws.
    /// </summary>
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        Response.Redirect(Session["pagename"].ToString());
    }
    protected void Button1_Click(object sender, EventArgs e)
    {

    }
}
