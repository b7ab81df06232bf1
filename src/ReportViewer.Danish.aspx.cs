/*
 * Shows one of many attendance, leave, salary and location reports in ReportViewer1, chosen by the
 * string in Session["ReportName"], on a logged-in user's first request. Each branch builds a
 * DataTable, either from a BusinessObject method or from SQL run by Database.ExecuteTextDataTable
 * on the connection string in Session["con"]. It wraps the table in a ReportDataSource, sets
 * LocalReport.ReportPath to an .rdlc file and refreshes. Dates and years come from the session
 * keys rptfrdt, rpttodt, Year, year, FYear and TYear, and each branch expects its own text format
 * for them. A few branches stream an HTML table as an .xls download and end the response instead
 * of filling the viewer.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using Microsoft.Reporting.WebForms;
using System.Data.SqlClient;
using Microsoft.Reporting.WebForms;
using TelreVo;
using TelreVo.Library;
using System.Data;
using System.Drawing;
using Microsoft.Reporting.WebForms;

public partial class ReportViewer : System.Web.UI.Page
{
    private string comp_name, comp_address, comp_phone;

    /// <summary>
    /// Doubles every single quote so a value can sit inside a quoted SQL literal: a'b becomes a''b.
    /// Null is returned as null, and concatenating null into the query adds nothing.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// All report loading happens inside the first-request check, so a postback rebuilds nothing
    /// here. Every report name has its own independent if block. A name that matches none leaves
    /// ReportViewer1 without a report path or data.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The title and the no-cache header are applied on every request, postbacks included.
        this.Title = "Report->:Report Viewer";
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            // A menutype of "H" gives the ReportViewer12 container the full-width class; any other
            // value gives the fixed-width one.
            if (Database.menutype == "H")
            {
                ReportViewer12.Attributes.Add("class", "container-fluid");
            }
            else
            {
                ReportViewer12.Attributes.Add("class", "container");
            }
            // Without a uid the user is sent to Default.aspx. Response.Redirect ends the request,
            // so no report code runs.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
            }
            else
            {

                // Session returns object, so each == against a literal here compares references in
                // C#. A branch is taken only when the session holds that identical string
                // instance, such as the same interned literal.
                if (Session["ReportName"] == "Department")
                {
                    // The DataSet only hosts the table; Tables[0] is that same table. Tables.Add
                    // throws if the table already belongs to another DataSet.
                    DataTable dt = BusinessObject.SelectMst_DepartmentPrint();
                    DataSet dsCompany = new DataSet();
                    dsCompany.Tables.Add(dt);
                    // The first argument must equal the dataset name declared in the .rdlc file,
                    // because LocalReport matches data sources by that name. The same rule applies
                    // in every branch below.
                    ReportDataSource rdsCompany = new ReportDataSource("DepartmentReport", dsCompany.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/DepartmentReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsCompany);
                    // Department is one of the branches that also sets ReportViewer1.Visible to
                    // true, as the GPS branches do; the other branches leave visibility as it is.
                    ReportViewer1.Visible = true;
                    ReportViewer1.LocalReport.Refresh();
                }
                // Same pattern as Department, with the DesigReport dataset name and layout. The
                // report name is matched exactly as written.
                if (Session["ReportName"] == "Desgnation")
                {
                    DataTable dt = BusinessObject.SelectMst_DesignationPrint();
                    DataSet dsCompany = new DataSet();
                    dsCompany.Tables.Add(dt);
                    ReportDataSource rdsCompany = new ReportDataSource("DesigReport", dsCompany.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/DesigReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsCompany);
                    ReportViewer1.LocalReport.Refresh();
                }

                // Branch_per holds a comma-separated list of branch ids that goes straight into
                // IN(...). An empty list becomes "0", so the SQL reads IN(0) and stays valid. A
                // null Branch_per makes ToString throw here.
                if (Session["ReportName"] == "Branch")
                {
                    string ba = Session["Branch_per"].ToString();
                    if (ba.Length <= 0)
                    {
                        ba = "0";
                    }
                    DataTable dtBranch = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), @"
                                                                    SELECT [Branch_Name],[Address],[PhoneNo],[EmailId]  FROM dbo.Mst_Branch 
                                                                    where BranchId in("+ba + ") Order by [Branch_Name]  ");

                    DataSet dsBranch = new DataSet();
                    dsBranch.Tables.Add(dtBranch);
                    ReportDataSource rdsBranch = new ReportDataSource("DataSetBranch", dsBranch.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/ReportBranch.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsBranch);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Grade takes a ready table from a BusinessObject method with no parameters, so
                // the result does not depend on the report dates.
                if (Session["ReportName"] == "Grade")
                {
                    DataTable dtGrade = TelreVo.BusinessObject.SelectMst_GradePrint();
                    DataSet dsGrade = new DataSet();
                    dsGrade.Tables.Add(dtGrade);
                    ReportDataSource rdsGrade = new ReportDataSource("DataSetGrade", dsGrade.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/ReportGrade.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsGrade);
                    ReportViewer1.LocalReport.Refresh();
                }

                // EmploymentType and ShiftDetail follow the same no-argument pattern as Grade;
                // only the method, the dataset name and the layout file differ.
                if (Session["ReportName"] == "EmploymentType")
                {
                    DataTable dtEmp = TelreVo.BusinessObject.SelectMst_EmploymentTypePrint();
                    DataSet dsEmp = new DataSet();
                    dsEmp.Tables.Add(dtEmp);
                    ReportDataSource rdsEmp = new ReportDataSource("DataSetEmploymentType", dsEmp.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/ReportEmploymentType.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsEmp);
                    ReportViewer1.LocalReport.Refresh();
                }

                if (Session["ReportName"] == "ShiftDetail")
                {
                    DataTable dtShiftDetail = TelreVo.BusinessObject.SelectMst_ShiftPrint();
                    DataSet dsShiftDetail = new DataSet();
                    dsShiftDetail.Tables.Add(dtShiftDetail);
                    ReportDataSource rdsShiftDetail = new ReportDataSource("DataSetShiftDetails", dsShiftDetail.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/ReportShiftDetails.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsShiftDetail);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Company_per works like Branch_per but holds company ids: its text is placed in
                // IN(...), and "0" is used when it is empty. A null Company_per throws on
                // ToString. The query also returns the company's registration and tax number
                // columns.
                if (Session["ReportName"] == "Company")
                {
                    string ba = "";
                    if (Session["Company_per"].ToString().Length > 0)
                    {
                        ba = Session["Company_per"].ToString();
                    }
                    else
                    {
                        ba = "0";
                    }

                    DataTable dtCompany = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), @"
                                                                    SELECT [CompanyName],[Description],[Address],[PhoneNo] ,
                                                                     [Vat_No],[Pf_No],[Tan_No],[Reg_No],[Esi_No],[Pan_No]  FROM dbo.Mst_Company  
                                                                     Where Companyid in("+ba + ")  Order by [CompanyName] ");

                    DataSet dsCompany = new DataSet();
                    dsCompany.Tables.Add(dtCompany);
                    ReportDataSource rdsCompany = new ReportDataSource("CompanyReportDataset", dsCompany.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/CompanyReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsCompany);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Holiday is a master list loaded without dates or branch filters.
                if (Session["ReportName"] == "Holiday")
                {
                    DataTable dtHoliday = TelreVo.BusinessObject.SelectMst_HolidayPrint();
                    DataSet dsHoliday = new DataSet();
                    dsHoliday.Tables.Add(dtHoliday);
                    ReportDataSource rdsHoliday = new ReportDataSource("DataSetHoliDays", dsHoliday.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/ReportHoliDays.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsHoliday);
                    ReportViewer1.LocalReport.Refresh();
                }
                // LeaveType is loaded the same way as Holiday, with its own dataset name and
                // layout.
                if (Session["ReportName"] == "LeaveType")
                {
                    DataTable dtsLeav = TelreVo.BusinessObject.SelectMst_LeaveTypePrint();
                    DataSet dsLeave = new DataSet();
                    dsLeave.Tables.Add(dtsLeav);
                    ReportDataSource rdsLea = new ReportDataSource("DataSetLeaveType", dsLeave.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/ReportLeaveType.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsLea);
                    ReportViewer1.LocalReport.Refresh();
                }

                // A null Branch_per is replaced by "0" in the session and locally, so later visits
                // also read "0". An empty Branch_per also becomes "0", keeping the IN list valid.
                if (Session["ReportName"] == "Employee")
                {
                    string ba = "";
                    if (Session["Branch_per"] != null)
                    {
                        ba = Session["Branch_per"].ToString();
                        if (ba.Length == 0)
                        {
                            ba = "0";
                        }
                    }
                    else
                    {
                        Session["Branch_per"] = "0";
                        ba = "0";
                    }
                    // The seven tables are joined in the WHERE clause. An employee with no
                    // matching company, department, designation, branch, office-time policy or
                    // shift row is therefore left out. Rows are ordered by EmpCode.
                    DataTable dtsEmp = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), @"
                                                                     select a.PhoneNo as ShiftName ,empname,FatherName,EmpCode,CardNo,convert(char(10),DateofJoin,103) as DateofJoin, 
                                                                      convert(char(10),ShiftStartDate,103) as ShiftStartDate,
                                                                        b.CompanyName,c.Dept_Name,d.Desig_Name,e.Branch_Name,f.OfficeTimePolicyName,
                                                                        g.ShiftName,a.ShiftType,g.FirstOffDay,g.SecondOffDayType,g.SecondOffDay,g.SecondWeekOffDays  
                                                                        From dbo.mst_employee a,dbo.Mst_Company b,dbo.Mst_Department C,dbo.Mst_Designation d,dbo.Mst_Branch e,
                                                                        dbo.Mst_EmpOfficeTime f,dbo.Mst_Shift g
                                                                        where a.CompanyId=b.CompanyId and a.DeptId =c.DeptId and a.DesigId=d.DesigId 
                                                                        and a.branchid=e.BranchId and a.OTimePoliceId =f.OTimePoliceId and a.shiftid=g.ShiftId and a.branchid in(" + ba + ") order by EmpCode   ");

                    DataSet dsEmp = new DataSet();
                    dsEmp.Tables.Add(dtsEmp);
                    ReportDataSource rdsEmp = new ReportDataSource("DataSetEmployeeReport", dsEmp.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/ReportEmployee.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsEmp);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Emptimepolicy loads its layout from the report folder rather than report_Danish,
                // with the dataset name DataSetOfficeTomePolicy.
                if (Session["ReportName"] == "Emptimepolicy")
                {
                    DataTable dts = TelreVo.BusinessObject.Selectmst_employeeTimePolicyPrint();
                    DataSet dstime = new DataSet();
                    dstime.Tables.Add(dts);
                    ReportDataSource rdstime = new ReportDataSource("DataSetOfficeTomePolicy", dstime.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report/ReporOfficeTimePolicy.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdstime);
                    ReportViewer1.LocalReport.Refresh();
                }
                // From here the daily branches pass rptfrdt to a BusinessObject method unchanged.
                // Session["rptfrdt"] must be set, or ToString on null throws.
                if (Session["ReportName"] == "Dailyperfomence")
                {
                    DataTable dts = TelreVo.BusinessObject.Select_DailyPerformanceReportPrint(Session["rptfrdt"].ToString());
                    DataSet dsDaily = new DataSet();
                    dsDaily.Tables.Add(dts);
                    ReportDataSource rdsDaily = new ReportDataSource("ReportDailyperfomenceDs1", dsDaily.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/ReportDailyperfomence.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsDaily);
                    ReportViewer1.LocalReport.Refresh();
                }
                // DailyAttendence mirrors Dailyperfomence, using Select_DailyAttendenceReportPrint
                // and the DataSetDailyAttendence name.
                if (Session["ReportName"] == "DailyAttendence")
                {
                    DataTable dtsDaily = TelreVo.BusinessObject.Select_DailyAttendenceReportPrint(Session["rptfrdt"].ToString());
                    DataSet dsDaily = new DataSet();
                    dsDaily.Tables.Add(dtsDaily);
                    ReportDataSource rdsDaily = new ReportDataSource("DataSetDailyAttendence", dsDaily.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/ReportDailyAttendence.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsDaily);
                    ReportViewer1.LocalReport.Refresh();
                }

                // Matches a single day: dateoffice converted with style 103 (dd/mm/yyyy) must
                // equal rptfrdt exactly, so rptfrdt must be zero-padded dd/MM/yyyy. DISTINCT drops
                // duplicate rows, and temp1 to temp6 always hold the constant 't'. Rows are
                // limited to employees in Temp_EmpId.
                if (Session["ReportName"] == "NytShiftReportWithDate")
                {
                    string asd1 = "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,convert(char(10),IN1,103)as Datein,convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,103)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(varchar(10),t.dateoffice,103)='" + SqlText(Session["rptfrdt"].ToString()) + "' order by e.empcode,e.cardno   ";
                    DataTable dt12 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), asd1);
                    DataSet dsRep = new DataSet();
                    dsRep.Tables.Add(dt12);
                    ReportDataSource rdsRep = new ReportDataSource("DailyNytReportDataSet", dsRep.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report/DailyNytReport.rdlc";
                    this.ReportViewer1.LocalReport.DataSources.Add(rdsRep);
                    ReportViewer1.LocalReport.Refresh();
                }

                // Range version. Both dateoffice and the session values are read with style 101,
                // so rptfrdt and rpttodt must be MM/dd/yyyy. Converting to datetime makes BETWEEN
                // compare dates rather than text. Datein and DateOut use style 120 cut to 10
                // characters, which gives yyyy-mm-dd.
                if (Session["ReportName"] == "MNytShiftReportWithDate")
                {
                    string asd = "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,  convert(char(10),IN1,120)as Datein,convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,120)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)  And  convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101) order by e.empcode,e.cardno   ";
                    DataTable dt12 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), asd);
                    DataSet dsRep = new DataSet();
                    dsRep.Tables.Add(dt12);
                    ReportDataSource rdsRep = new ReportDataSource("DailyNytReportDataSet", dsRep.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report/MonthlyNytReport.rdlc";
                    this.ReportViewer1.LocalReport.DataSources.Add(rdsRep);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Exports instead of displaying. ROW_NUMBER numbers the rows by empcode, a
                // throwaway DataGrid renders the table as HTML, and the HTML is sent as an .xls
                // attachment. Response.End stops the page, so the viewer is never shown for this
                // name.
                if (Session["ReportName"] == "MNytShiftReportWithDate1")
                {
                    string asd = "select  Distinct ROW_NUMBER() Over (Order by empcode) As [S.N.],e.empcode  'Emp ID',e.Empname as ' First Name' ,'' as 'Middle Name' ,'' as 'Last Name', convert(char(10),IN1,120) as 'Date Of Month',convert(char(5),IN1,108)as 'Arrival Time',convert(char(5),OUT2,108) as 'Departure Time',  dbo.convertTime(t.HOURSWORKED) AS 'Total working Hrs in a day' from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)  And  convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101) order by e.empcode   ";
                    DataTable dt12 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), asd);
                    DataSet ds = new DataSet();
                    ds.Tables.Add(dt12);
                    DataGrid dg = new DataGrid();
                    dg.DataSource = dt12;
                    dg.DataBind();
                    // The file name embeds DateTime.Now.Date in the server culture's format. Only
                    // '/' is removed, so any spaces, colons or time part in that format remain in
                    // the name.
                    string strFileName = "BooksList-" + System.DateTime.Now.Date + ".xls";
                    strFileName = strFileName.Replace("/", "");
                    Response.ClearContent();
                    Response.Buffer = true;
                    Response.AddHeader("content-disposition", "attachment; filename=" + strFileName);
                    Response.ContentType = "application/vnd.ms-excel";
                    EnableViewState = false;
                    System.IO.StringWriter stringWrite = new System.IO.StringWriter();
                    HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
                    dg.HeaderStyle.Font.Bold = true;
                    dg.RenderControl(htmlWrite);
                    // The style block goes out before the table, so the downloaded sheet shows
                    // dotted borders and centred cells.
                    Response.Write("<style> TABLE { border:dotted 1px #999; } TD { border:dotted 1px #D5D5D5; text-align:center } </style>");
                    Response.Write(stringWrite.ToString());
                    Response.End();
                    dg = null;
                }
                // DailyPresent calls Select_DailyAbsetismReportPrint1, while dailyAbsent calls
                // Select_DailyAbsetismReportPrint; the two method names differ only by the
                // trailing 1.
                if (Session["ReportName"] == "DailyPresent")
                {
                    DataTable dtsDaily = TelreVo.BusinessObject.Select_DailyAbsetismReportPrint1(Session["rptfrdt"].ToString());
                    DataSet dsDaily = new DataSet();
                    dsDaily.Tables.Add(dtsDaily);
                    ReportDataSource rdsDaily = new ReportDataSource("DataSetDailyPresent", dsDaily.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/ReportDailyPresent.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsDaily);
                    ReportViewer1.LocalReport.Refresh();
                }

                // dailyAbsent uses the DailyAbsentReportDataSet name with the DailyAbsentReport
                // layout, and passes rptfrdt as text.
                if (Session["ReportName"] == "dailyAbsent")
                {
                    DataTable dts = TelreVo.BusinessObject.Select_DailyAbsetismReportPrint(Session["rptfrdt"].ToString());
                    DataSet dsAbscent = new DataSet();
                    dsAbscent.Tables.Add(dts);
                    ReportDataSource rdsAbsent = new ReportDataSource("DailyAbsentReportDataSet", dsAbscent.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/DailyAbsentReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsAbsent);
                    ReportViewer1.LocalReport.Refresh();
                }
                // One day of attendance with up to 18 individual punches. dateoffice as style-101
                // text must equal the trimmed rptfrdt, so rptfrdt must be MM/dd/yyyy. Style 108
                // cut to VARCHAR(5) is HH:mm, and Right(...,7) of that 5-character text returns it
                // whole. Company and branch names come from correlated subqueries, and Temp_EmpId
                // limits the employees.
                if (Session["ReportName"] == "DailyPunhingreport")
                {
                    DataTable dts = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(), "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime], Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks], Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay], Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate, Ta.LEAVECODE as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as CompanyName,dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as Branch_Name, Ta.LUNCHLATEARRIVAL,ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED,des.Desig_name,Right(CONVERT(VARCHAR(5),Ta.punch1,108),7)    as temp1,Right(CONVERT(VARCHAR(5),Ta.punch2,108),7)    as temp2,Right(CONVERT(VARCHAR(5),Ta.punch3,108),7)    as temp3,Right(CONVERT(VARCHAR(5),Ta.punch4,108),7)    as temp4,Right(CONVERT(VARCHAR(5),Ta.Punch5,108),7) as punch5,Right(CONVERT(VARCHAR(5),Ta.Punch6,108),7) as punch6,Right(CONVERT(VARCHAR(5),Ta.Punch7,108),7) as punch7,Right(CONVERT(VARCHAR(5),Ta.Punch8,108),7) as punch8,Right(CONVERT(VARCHAR(5),Ta.Punch9,108),7) as punch9,Right(CONVERT(VARCHAR(5),Ta.Punch10,108),7) as punch10,Right(CONVERT(VARCHAR(5),Ta.Punch11,108),7) as punch11,Right(CONVERT(VARCHAR(5),Ta.Punch12,108),7) as punch12,Right(CONVERT(VARCHAR(5),Ta.Punch13,108),7) as punch13,Right(CONVERT(VARCHAR(5),Ta.Punch14,108),7) as punch14,Right(CONVERT(VARCHAR(5),Ta.Punch15,108),7) as punch15,Right(CONVERT(VARCHAR(5),Ta.Punch16,108),7) as punch16,Right(CONVERT(VARCHAR(5),Ta.Punch17,108),7) as punch17,Right(CONVERT(VARCHAR(5),Ta.Punch18,108),7) as punch18 FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,dbo.Mst_Designation des,dbo.Temp_EmpId e where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId and des.desigid=me.desigid and convert(varchar(10),ta.dateoffice,101)='" + SqlText(Session["rptfrdt"].ToString().Trim()) + "'");
                    DataSet dsPunching = new DataSet();
                    dsPunching.Tables.Add(dts);
                    ReportDataSource rdsPunching = new ReportDataSource("AllinOutDataSet2", dsPunching.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/AllInoutReportNew.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsPunching);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Values reach this query as SqlParameters. The range filter uses the session
                // dates as given, with style 101, and rows are ordered by dateoffice.
                if (Session["ReportName"] == "MonthlyPunhingreport")
                {
                    // Swaps the first two fields by taking characters 3-4, then 0-1, then 6-9, so
                    // MM/dd/yyyy becomes dd/MM/yyyy. The swapped strings go in as @FromDateDmy and
                    // @ToDateDmy and come back in the timeloss and OTAmount columns. Both session
                    // dates need at least 10 characters, or Substring throws.
                    string d1 = Session["rptfrdt"].ToString().Substring(3, 2) + '/' + Session["rptfrdt"].ToString().Substring(0, 2) + '/' + Session["rptfrdt"].ToString().Substring(6, 4);
                    string d2 = Session["rpttodt"].ToString().Substring(3, 2) + '/' + Session["rpttodt"].ToString().Substring(0, 2) + '/' + Session["rpttodt"].ToString().Substring(6, 4);

                    DataTable dts = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(), "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime], Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks], Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], @ToDateDmy AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay], Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate, Ta.LEAVECODE as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as CompanyName,@FromDateDmy as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as Branch_Name, Ta.LUNCHLATEARRIVAL,ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED,des.Desig_name,Right(CONVERT(VARCHAR(5),Ta.punch1,108),7)    as temp1,Right(CONVERT(VARCHAR(5),Ta.punch2,108),7)    as temp2,Right(CONVERT(VARCHAR(5),Ta.punch3,108),7)    as temp3,Right(CONVERT(VARCHAR(5),Ta.punch4,108),7)    as temp4,Right(CONVERT(VARCHAR(5),Ta.Punch5,108),7) as punch5,Right(CONVERT(VARCHAR(5),Ta.Punch6,108),7) as punch6,Right(CONVERT(VARCHAR(5),Ta.Punch7,108),7) as punch7,Right(CONVERT(VARCHAR(5),Ta.Punch8,108),7) as punch8,Right(CONVERT(VARCHAR(5),Ta.Punch9,108),7) as punch9,Right(CONVERT(VARCHAR(5),Ta.Punch10,108),7) as punch10,Right(CONVERT(VARCHAR(5),Ta.Punch11,108),7) as punch11,Right(CONVERT(VARCHAR(5),Ta.Punch12,108),7) as punch12,Right(CONVERT(VARCHAR(5),Ta.Punch13,108),7) as punch13,Right(CONVERT(VARCHAR(5),Ta.Punch14,108),7) as punch14,Right(CONVERT(VARCHAR(5),Ta.Punch15,108),7) as punch15,Right(CONVERT(VARCHAR(5),Ta.Punch16,108),7) as punch16,Right(CONVERT(VARCHAR(5),Ta.Punch17,108),7) as punch17,Right(CONVERT(VARCHAR(5),Ta.Punch18,108),7) as punch18 FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,dbo.Mst_Designation des,dbo.Temp_EmpId e where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId and des.desigid=me.desigid and convert(datetime,convert(varchar(10),ta.dateoffice,101),101) between convert(datetime,@FromDate,101)  and convert(datetime,@ToDate,101)  order by  dateoffice", new SqlParameter("@FromDateDmy", d1), new SqlParameter("@ToDateDmy", d2), new SqlParameter("@FromDate", Session["rptfrdt"].ToString().Trim()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
                    DataSet dsPunching = new DataSet();
                    dsPunching.Tables.Add(dts);
                    ReportDataSource rdsPunching = new ReportDataSource("AllinOutDataSet2", dsPunching.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/AllInoutReportNewMonthly.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsPunching);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Lists raw machine punches, with the employee's branch as the location, between
                // two style-101 dates. There is no Temp_EmpId join, so every employee whose card
                // matches is included, ordered by Empcode then punch time.
                if (Session["ReportName"] == "Accessreportwithlocation")
                {
                    string strAccess = "select  t.MachineNo,Branch_name as Location,Empcode,empname as EmployeeName,convert(char(10),punchdatetime,103) as 'Visit-Date',convert(char(5),punchdatetime,108) as 'Visit-Time' from  tran_machinerawpunch t , mst_employee e, mst_machineType1 m ,mst_branch B where t.cardno=e.cardno and e.branchid=B.branchid    And  m.machineno=t.machineno and  convert(datetime,convert(varchar(10),punchdatetime,101),101)  Between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101) And   convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101) Order by Empcode , punchdatetime";
                    DataTable dtAccess = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(), strAccess);
                    DataSet dsAccess = new DataSet();
                    dsAccess.Tables.Add(dtAccess);
                    ReportDataSource rdsAccess = new ReportDataSource("DailypunchingDataSet", dsAccess.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report/AccessReportwithlocation.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsAccess);
                    ReportViewer1.LocalReport.Refresh();
                }
                // DailyOverTime and Dailyovertimesummay load the same
                // Select_DailyOverTimeReportPrint table. They differ only in dataset name and
                // layout.
                if (Session["ReportName"] == "DailyOverTime")
                {
                    DataTable dtsDailyOT = TelreVo.BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());
                    DataSet dsDailyOT = new DataSet();
                    dsDailyOT.Tables.Add(dtsDailyOT);
                    ReportDataSource rdsDailyOT = new ReportDataSource("DataSetDaily_ot_Time", dsDailyOT.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report/ReportDaily_ot_Time.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsDailyOT);
                    ReportViewer1.LocalReport.Refresh();
                }
                // The summary variant binds the same daily overtime rows under DataSetDailyOT and
                // uses the ReportDailyOTSummary layout.
                if (Session["ReportName"] == "Dailyovertimesummay")
                {
                    DataTable dtsDailyOT = TelreVo.BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());
                    DataSet dsDailyOT = new DataSet();
                    dsDailyOT.Tables.Add(dtsDailyOT);
                    ReportDataSource rdsDailyOT = new ReportDataSource("DataSetDailyOT", dsDailyOT.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report/ReportDailyOTSummary.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsDailyOT);
                    ReportViewer1.LocalReport.Refresh();

                }
                // Department-wise daily summary from Select_DailyDeptwiseReportPrint, passed
                // through a DataSet like most daily branches.
                if (Session["ReportName"] == "DailyDepartmentwisesummary")
                {
                    DataTable dtsDailyDept = TelreVo.BusinessObject.Select_DailyDeptwiseReportPrint(Session["rptfrdt"].ToString());
                    DataSet dsDailyDept = new DataSet();
                    dsDailyDept.Tables.Add(dtsDailyDept);
                    ReportDataSource rdsDailyDept = new ReportDataSource("DataSetDailyDepartmentwisesummary", dsDailyDept.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/ReportDailyDepartmentwisesummary.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsDailyDept);
                    ReportViewer1.LocalReport.Refresh();
                }
                // DailyLateArrival and DailyEarlyDeparture each call their own BusinessObject
                // method with rptfrdt and bind to a dataset named after the report.
                if (Session["ReportName"] == "DailyLateArrival")
                {
                    DataTable dtsDaily = TelreVo.BusinessObject.Select_DailyLateArrival(Session["rptfrdt"].ToString());
                    DataSet dsDaily = new DataSet();
                    dsDaily.Tables.Add(dtsDaily);
                    ReportDataSource rdsDaily = new ReportDataSource("DataSetDailyLateArrival", dsDaily.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/ReportDailyLateArrival.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsDaily);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Early departures for the day, using the same pattern as DailyLateArrival.
                if (Session["ReportName"] == "DailyEarlyDeparture")
                {
                    DataTable dtsDaily = TelreVo.BusinessObject.Select_DailyEarlyDeparture(Session["rptfrdt"].ToString());
                    DataSet dsDaily = new DataSet();
                    dsDaily.Tables.Add(dtsDaily);
                    ReportDataSource rdsDaily = new ReportDataSource("DataSetDailyEarlyDeparture", dsDaily.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/ReportDailyEarlyDeparture.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsDaily);
                    ReportViewer1.LocalReport.Refresh();
                }
                // The text batch starts with a procedure name, so SQL Server runs
                // Seelct_In_Out_Table_Print with the quoted rptfrdt as its only argument.
                if (Session["ReportName"] == "AllIn_OutReport")
                {
                    DataTable dts = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Seelct_In_Out_Table_Print  '" + SqlText(Session["rptfrdt"].ToString()) + "'");
                    DataSet dsAllInOut = new DataSet();
                    dsAllInOut.Tables.Add(dts);
                    ReportDataSource rdsAllInOut = new ReportDataSource("DailyAll_InOutReportDataSet", dsAllInOut.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report/DailyAll_InOutReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsAllInOut);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Select_BreakSummaryReport takes a from date, a to date and a mode number. This
                // branch and MonthlyOutDutyReport pass 3; TearReport and MonthlyTeaReport pass 1.
                // All four bind to the name TeaDailyReportDataSet. The daily variants pass rptfrdt
                // for both bounds.
                if (Session["ReportName"] == "OutDutyReport")
                {
                    DataTable dts = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 3);
                    ReportDataSource rdsTeaDaily = new ReportDataSource("TeaDailyReportDataSet", dts);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/OutDutyDailyReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsTeaDaily);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Break times per employee for one day from BreakDetails, where dateoffice as
                // style-101 text equals rptfrdt. dur1 and dur2 subtract the break start from its
                // end as datetimes and take characters 12-16 of the style-120 text, which is
                // HH:mm. A 45-minute break gives 00:45. Temp_EmpId limits the employees.
                if (Session["ReportName"] == "LunchReport")
                {
                    DataTable dts = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), @"select Empname,e.empid,e.cardno,e.empname,b.shiftcode,branch_name,companyname,dept_name,desig_name 
                                                                                                 ,convert(char(10),dateoffice,103) as dateoffice, '" + SqlText(Session["rptfrdt"].ToString()) + @"' as fromDate,'" + SqlText(Session["rptfrdt"].ToString()) + @"' as todate
                                                                                                 ,CONVERT(char(5),Break1in,108) as Break1in,CONVERT(char(5),Break1out,108) as Break1out,CONVERT(char(5),Break2in,108) as Brach2in,CONVERT(char(5),Break2out,108) as Break1out
                                                                                                 ,SUBSTRING(CONVERT(VARCHAR(20),(Break1out - Break1in),120),12,5)AS dur1, SUBSTRING(CONVERT(VARCHAR(20),(Break2out - Break2in),120),12,5)AS dur2,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,
                                                                                                 't5' as t5 from BreakDetails  b , mst_employee e ,temp_empid t,mst_department dept,mst_designation des, mst_company c,mst_branch b1 
                                                                                                 where e.empid=b.empid   and t.empid=e.empid and e.deptid=dept.deptid and e.desigid=des.desigid and e.companyid=
                                                                                                 c.companyid and e.branchid=b1.branchid and convert(char(10),dateoffice,101)='" + SqlText(Session["rptfrdt"].ToString()) + "'");
                    ReportDataSource rdsDaily = new ReportDataSource("NewBreakWiseReportDataSet", dts);
                    ReportViewer1.LocalReport.ReportPath = "Report/NewBreakWiseReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsDaily);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Tea breaks for one day, using mode 1 and rptfrdt as both bounds.
                if (Session["ReportName"] == "TearReport")
                {
                    DataTable dts = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 1);
                    ReportDataSource rdsTeaDaily = new ReportDataSource("TeaDailyReportDataSet", dts);
                    ReportViewer1.LocalReport.ReportPath = "Report/TeaDailyReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsTeaDaily);
                    ReportViewer1.LocalReport.Refresh();
                }
                // The monthly tea variant passes rptfrdt and rpttodt as the range, with mode 1.
                if (Session["ReportName"] == "MonthlyTeaReport")
                {
                    DataTable dts = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 1);
                    ReportDataSource rdsTeaDaily = new ReportDataSource("TeaDailyReportDataSet", dts);
                    ReportViewer1.LocalReport.ReportPath = "Report/TeaMonthlyReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsTeaDaily);
                    ReportViewer1.LocalReport.Refresh();
                }
                // The monthly out-duty variant passes the full range with mode 3 and uses the
                // OutDutyMonthlyReport layout.
                if (Session["ReportName"] == "MonthlyOutDutyReport")
                {
                    DataTable dts = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 3);
                    ReportDataSource rdsTeaDaily = new ReportDataSource("TeaDailyReportDataSet", dts);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/OutDutyMonthlyReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsTeaDaily);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Uses the LunchReport columns over a range. dateoffice becomes a datetime through
                // style 101 and is compared with both session dates, so they must be MM/dd/yyyy.
                // Rows are ordered by day.
                if (Session["ReportName"] == "MonthlyLunchReport")
                {
                    DataTable dts = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), @"select Empname,e.empid,e.cardno,e.empname,b.shiftcode,branch_name,companyname,dept_name,desig_name 
                                                                                                 ,convert(char(10),dateoffice,103) as dateoffice, '" + SqlText(Session["rptfrdt"].ToString()) + @"' as fromDate,'" + SqlText(Session["rptfrdt"].ToString()) + @"' as todate
                                                                                                 ,CONVERT(char(5),Break1in,108) as Break1in,CONVERT(char(5),Break1out,108) as Break1out,CONVERT(char(5),Break2in,108) as Brach2in,CONVERT(char(5),Break2out,108) as Break1out
                                                                                                 ,SUBSTRING(CONVERT(VARCHAR(20),(Break1out - Break1in),120),12,5)AS dur1, SUBSTRING(CONVERT(VARCHAR(20),(Break2out - Break2in),120),12,5)AS dur2,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,
                                                                                                 't5' as t5 from BreakDetails  b , mst_employee e ,temp_empid t,mst_department dept,mst_designation des, mst_company c,mst_branch b1 
                                                                                                 where e.empid=b.empid   and t.empid=e.empid and e.deptid=dept.deptid and e.desigid=des.desigid and e.companyid=
                                                                                                 c.companyid and e.branchid=b1.branchid and convert(datetime,convert(char(10),dateoffice,101),101) BETWEEN convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + @"',101)  AND convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101) ORDER BY  dateoffice");
                    ReportDataSource rdsDaily = new ReportDataSource("NewBreakWiseReportDataSet", dts);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/monthlyNewBreakWiseReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsDaily);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Reuses the monthly manual-punch method and layout with rptfrdt as both bounds,
                // which gives a one-day report.
                if (Session["ReportName"] == "Dailymanualpunch")
                {
                    DataTable dts = TelreVo.BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                    ReportDataSource rdsManualPunch = new ReportDataSource("MonthlyManualPunchDs", dts);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/MonthlyManualPunchReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsManualPunch);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Raw machine punches for one day from Select_DailyMachinePunch, again with
                // rptfrdt as both bounds.
                if (Session["ReportName"] == "DailyManualrawData")
                {
                    DataTable dts = TelreVo.BusinessObject.Select_DailyMachinePunch(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                    DataSet dsDailyManual = new DataSet();
                    dsDailyManual.Tables.Add(dts);
                    ReportDataSource rdsDailyManual = new ReportDataSource("DailyMachinePunchDs", dsDailyManual.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report/ReportDailyMachinePunch.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsDailyManual);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Missing punches for one day from Select_DailyMissPunch, bound as
                // DailyMissingPunchDs.
                if (Session["ReportName"] == "DailyMissPunch")
                {
                    DataTable dts = TelreVo.BusinessObject.Select_DailyMissPunch(Session["rptfrdt"].ToString());
                    DataSet dsDailyMissin = new DataSet();
                    dsDailyMissin.Tables.Add(dts);
                    ReportDataSource rdsMissPunch = new ReportDataSource("DailyMissingPunchDs", dsDailyMissin.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/DailyMissingPunchReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsMissPunch);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Both Bravonia variants pass the two session dates and bind to the same dataset
                // name, Select_MonthlySubPerformanceReport_BravoniaDD. They differ in method,
                // Single or not, and in layout folder.
                if (Session["ReportName"] == "Monthlymainperformencenewfile")
                {
                    DataTable dts = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrintBravonia(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                    ReportDataSource rdsMmonthly = new ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", dts);
                    ReportViewer1.LocalReport.ReportPath = "report/Select_MonthlySubPerformanceReport_BravoniaNN.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsMmonthly);
                    ReportViewer1.LocalReport.Refresh();
                }
                // The Single variant calls Select_monthlysubAttendenceReportPrintBravoniaSingle
                // and loads its layout from report_Danish.
                if (Session["ReportName"] == "MonthlymainperformencenewfileSingle")
                {
                    DataTable dts = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrintBravoniaSingle(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                    ReportDataSource rdsMmonthly = new ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", dts);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/Select_MonthlySubPerformanceReport_BravoniaNNSingle.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsMmonthly);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Joins attendance, employee, department, branch and company for employees in
                // Temp_EmpId. TotalEmp repeats the Temp_EmpId row count on every row. Days is the
                // day of the month, and temp3 is the first three letters of the weekday name. Rows
                // are ordered by employee, then by day.
                if (Session["ReportName"] == "Monthlymainattendence")
                {
                    // Rearranges yyyy-MM-dd text into MM/dd/yyyy using characters 5-6, 8-9 and
                    // then 0-3. The first four characters also become @FromYear and @ToYear, which
                    // bound year(dateoffice).
                    string d1 = Session["rptfrdt"].ToString().Substring(5, 2) + '/' + Session["rptfrdt"].ToString().Substring(8, 2) + '/' + Session["rptfrdt"].ToString().Substring(0, 4);
                    string d2 = Session["rpttodt"].ToString().Substring(5, 2) + '/' + Session["rpttodt"].ToString().Substring(8, 2) + '/' + Session["rpttodt"].ToString().Substring(0, 4); ;
                    DataTable dts = null;
                    dts = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "SELECT   me.EmpCode   AS PayCode,me.Empname, dept.Dept_name, ta.presentvalue,Ta.OTDuration as OverTime, ta.absentvalue,ta.leaveValue as Leave,Ta.SHIFTATTENDED AS Shift,ta.HoursWorked as Hours_Worked,Holiday_Value as Holiday, Wo_Value as WO,Right(CONVERT(VARCHAR(20),Ta.SHIFTSTARTTIME,100),7) AS [ShiftStartTime],  Ta.IN1 AS [InTime], Ta.OUT2 AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],BSalary,Ta.STATUS AS Status,  dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival],Ta.LATEARRIVAL as [Clatearrival], dbo.convertTime(Ta.OTDURATION) AS [OTDuration1],ta.otduration as [cotduration],Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival],Ta.EARLYARRIVAL  as [earlyarrival1],dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], ta.earlydeparture as [cearlydeparture],dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLunchHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],  ta.dateoffice  as PerformanceDate, Ta.LEAVECODE as Leave1 , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,dbo.convertTime(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME)) as BreakTime,dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, Ta.LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL ,ta.LEAVEVALUE as Cleave,ta.ABSENTVALUE as CAbsent,ta.presentvalue as Cpresent,(select count(*) from  Temp_EmpId) as TotalEmp , Day(dateoffice) as Days,isnull(Right(CONVERT(VARCHAR(5),Ta.IN1,108),7),'') AS [InTime1] , Ta.OUT2 AS OutTime1,Branch_Name ,c.CompanyNAme,c.address as CompanyAddress,convert(char(10),@FromDate,103) as temp1,convert(char(10),@ToDate,103) as temp2,left(DATENAME(dw,dateoffice),3)  as temp3,'t1' as temp4,'t1' as temp5,'t1' as temp6 FROM dbo.Tran_Attendance AS Ta , dbo.Mst_Employee AS me, dbo.Mst_Department DEPT,Temp_EmpId as e, Mst_Branch as  b,Mst_Company as c WHERE me.empid =ta.empid and  me.empid =e.empid and me.deptid =dept.deptid and  convert(datetime,convert(varchar,ta.dateoffice,101),101) between convert(datetime,@FromDate,101) and  convert(datetime,@ToDate,101)  And  me.Branchid=b.branchID And me.CompanyId=c.CompanyID  and  year(dateoffice) between @FromYear and @ToYear order By me.empid,ta.dateoffice  ", new SqlParameter("@FromDate", d1), new SqlParameter("@ToDate", d2), new SqlParameter("@FromYear", Session["rptfrdt"].ToString().Substring(0, 4)), new SqlParameter("@ToYear", Session["rpttodt"].ToString().Substring(0, 4)));
                    ReportDataSource rdsMmonthly = new ReportDataSource("MonthlyPerformanceReportDataSet", dts);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/MonthlyAttendanceReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsMmonthly);
                }
                // Select_monthlysubAttendenceReportPrint feeds Monthlymainperformence,
                // RdVerticalPerformance, Monthlyform25, Monthlymainovertimesummary and
                // MonthlyStatement. Only the layout changes, plus the dataset name for
                // MonthlyStatement.
                if (Session["ReportName"] == "Monthlymainperformence")
                {
                    DataTable dts = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                    ReportDataSource rdsMmonthly = new ReportDataSource("MonthlyPerformanceReportDataSet", dts);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/MonthlyPerformanceReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsMmonthly);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Vertical layout over the same monthly table, read from the report folder.
                if (Session["ReportName"] == "RdVerticalPerformance")
                {
                    DataTable dts = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                    ReportDataSource rdsMmonthly = new ReportDataSource("MonthlyPerformanceReportDataSet", dts);
                    ReportViewer1.LocalReport.ReportPath = "report/VerticalMonthlyPerformanceReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsMmonthly);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Form25 layout over the same monthly performance rows.
                if (Session["ReportName"] == "Monthlyform25")
                {
                    DataTable dts = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                    ReportDataSource rdsMmonthly = new ReportDataSource("MonthlyPerformanceReportDataSet", dts);
                    ReportViewer1.LocalReport.ReportPath = "report/Form25.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsMmonthly);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Overtime summary layout over the same monthly performance rows, read from
                // report_Danish.
                if (Session["ReportName"] == "Monthlymainovertimesummary")
                {
                    DataTable dts = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                    ReportDataSource rdsMmonthly = new ReportDataSource("MonthlyPerformanceReportDataSet", dts);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/MonthlyPerformanceotReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsMmonthly);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Both staff branches call Select_MonthlyPerformanceReport_Wstaff with the same
                // dates and the same layout. E-StatffWorkingDurationreport passes "2" and
                // W-StatffWorkingDurationreport passes "1".
                if (Session["ReportName"] == "E-StatffWorkingDurationreport")
                {
                    DataTable dts = TelreVo.BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), "2");
                    ReportDataSource rdsMmonthly = new ReportDataSource("ReportSubMonthlyperformenceDataSet", dts);
                    ReportViewer1.LocalReport.ReportPath = "report/Report_exe_Staff_monthlyperformence.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsMmonthly);
                    ReportViewer1.LocalReport.Refresh();
                }
                // The W- variant, which differs from the E- variant only by the "1" argument.
                if (Session["ReportName"] == "W-StatffWorkingDurationreport")
                {
                    DataTable dts = TelreVo.BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), "1");
                    ReportDataSource rdsMmonthly = new ReportDataSource("ReportSubMonthlyperformenceDataSet", dts);
                    ReportViewer1.LocalReport.ReportPath = "report/Report_exe_Staff_monthlyperformence.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsMmonthly);
                    ReportViewer1.LocalReport.Refresh();
                }
                // The returned table is renamed ss before binding; the viewer still sees it under
                // MonthlyPerformanceReportDataSet.
                if (Session["ReportName"] == "monthlymainpresentreport")
                {
                    DataTable dt = TelreVo.BusinessObject.Select_MonthlyPersentReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                    dt.TableName = "ss";
                    ReportDataSource rdsMmonthly = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/ReportMonthlyPresent.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsMmonthly);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Monthly absentees follow the monthly present pattern, including the ss table
                // name and the shared dataset name.
                if (Session["ReportName"] == "monthlymainabsentreport")
                {
                    DataTable dt = TelreVo.BusinessObject.Select_MonthlyAbsentReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                    dt.TableName = "ss";
                    ReportDataSource rdsMmonthly = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/ReportMonthlyAbsent.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsMmonthly);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Monthly early departures from Select_MonthlyEarlydeparture over rptfrdt to
                // rpttodt.
                if (Session["ReportName"] == "Monthlymainearlydeparture")
                {
                    DataTable dts = TelreVo.BusinessObject.Select_MonthlyEarlydeparture(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                    ReportDataSource rdsMmonthly = new ReportDataSource("ReportsubmonthlyearlydepartureDataSet", dts);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/Reportsubmonthlyearlydeparture.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsMmonthly);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Monthly late arrivals from Select_latearrival over the same two session dates.
                if (Session["ReportName"] == "monthlymainlatearrival")
                {
                    DataTable dts = TelreVo.BusinessObject.Select_latearrival(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                    ReportDataSource rdsMmonthly = new ReportDataSource("ReportsubmonthlylatearrivalDataSet", dts);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/Reportsubmonthlylatearrival.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsMmonthly);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Strips '/' from rptfrdt to match dateoffice in style 112 (yyyymmdd), so rptfrdt
                // must be yyyy/MM/dd. Both bounds come from rptfrdt, giving one day. BETWEEN on
                // the text works because yyyymmdd strings sort in date order. Status is Present
                // for 'P' and Absent for anything else, null included.
                if (Session["ReportName"] == "OptEmpwiseinExcel")
                {
                    string d1 = Session["rptfrdt"].ToString().Replace("/", "");
                    string d2 = Session["rptfrdt"].ToString().Replace("/", "");
                    DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), @"SELECT   convert(varchar,ta.dateoffice,103) as Date, me.EmpCode AS 'Employee Code',  me.EmpName AS 'Employee Name',dept_name as Department ,convert(char(3),Ta.SHIFTATTENDED) AS Shift,  Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime],dbo.convertTime(Ta.HOURSWORKED) AS Duration,dbo.convertTime(Ta.LATEARRIVAL) AS 'Late By', dbo.convertTime(Ta.EARLYDEPARTURE) as 'Early By',CASE WHEN ta.Status='P' THEN 'Present' ELSE 'Absent' END  as Status ,dbo.convertTime(Ta.OTDURATION) AS Overtime FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e 
 where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId
 and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between '" + SqlText(d1) + "' and '" + SqlText(d2) + "' ");
                    DataSet DSEmpWise = new DataSet();
                    // Only a non-empty result is streamed as EmployeeLIst.xls and ends the
                    // response. With no rows nothing is sent and the page goes on rendering.
                    if (dt.Rows.Count > 0)
                    {
                        string FileName = "EmployeeLIst.xls";
                        StringWriter stringWrite = new StringWriter();
                        System.Web.UI.HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
                        System.Web.UI.WebControls.DataGrid dgGrid = new System.Web.UI.WebControls.DataGrid();
                        dgGrid.DataSource = dt;
                        dgGrid.DataBind();
                        dgGrid.RenderControl(htmlWrite);
                        Response.ContentType = "application/vnd.ms-excel";
                        Response.AppendHeader("Content-Disposition", "attachment; filename=" + FileName);
                        EnableViewState = false;
                        Response.Write(stringWrite.ToString());
                        Response.End();
                    }
                }
                // Uses the same yyyy/MM/dd to yyyymmdd one-day filter as OptEmpwiseinExcel but
                // shows the result in the viewer. Some columns carry other values under existing
                // names: companyId as Leave, the company name as BreakTime, and the branch name as
                // LUNCHEARLYDEPARTURE. isnull turns a missing OTDURATION into 0.
                if (Session["ReportName"] == "DailyEmpDateWiseSummary")
                {
                    string d1 = Session["rptfrdt"].ToString().Replace("/", "");
                    string d2 = Session["rptfrdt"].ToString().Replace("/", "");
                    DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), @"SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime],   Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],   Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture],   dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],isnull(Ta.OTDURATION,0) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],    Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate,  me.companyId as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as BreakTime,  dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL,  ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED  FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e  where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between '" + SqlText(d1) + "' and '" + SqlText(d2) + "' ");
                    DataSet ds = new DataSet();
                    ds.Tables.Add(dt);
                    ReportDataSource rds = new ReportDataSource("ReportDailyperfomenceDs1", ds.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report/MonthlyDateWiseSummary.rdlc";
                    this.ReportViewer1.LocalReport.DataSources.Add(rds);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Monthly overtime from Select_monthlyovertimeReportPrint over the two session
                // dates.
                if (Session["ReportName"] == "MonthlyOvertimeReport")
                {
                    DataTable dt = TelreVo.BusinessObject.Select_monthlyovertimeReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                    ReportDataSource rdsMmonthly = new ReportDataSource("MonthlyOvertimeDataSet", dt);
                    ReportViewer1.LocalReport.ReportPath = "report/MonthlyOvertimeReport.rdlc";
                    this.ReportViewer1.LocalReport.DataSources.Add(rdsMmonthly);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Monthly missing punches bound under the name MonthyMissPunchDs, as the layout
                // file is named.
                if (Session["ReportName"] == "MonthlyMissPunch")
                {
                    DataTable dt = TelreVo.BusinessObject.Select_MonthlyMissPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                    ReportDataSource rdsMmonthly = new ReportDataSource("MonthyMissPunchDs", dt);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/MonthyMissPunchReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsMmonthly);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Same method and layout as Dailymanualpunch, but with a real range from rptfrdt
                // to rpttodt.
                if (Session["ReportName"] == "MonthlyManualPunch")
                {
                    DataTable dt = TelreVo.BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                    ReportDataSource rdsManualPunch = new ReportDataSource("MonthlyManualPunchDs", dt);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/MonthlyManualPunchReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsManualPunch);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Raw punches, manual or not, for employees in Temp_EmpId over a style-101 range,
                // ordered by time. isManual is returned as a column.
                if (Session["ReportName"] == "MonthlyMachinePunch")
                {
                    DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select ta.Tran_MachineRawPunchId,b.EmpName,b.CardNo,convert(varchar,ta.punchdatetime,103) as [PunchDate],convert(varchar(5),ta.punchdatetime,108)  as P_Day ,  ta.isManual,b.EmpCode as Paycode,ta.MachineNo  From Tran_MachineRawPunch ta ,Mst_Employee b where  b.empid in(select empid from Temp_EmpId) and  b.cardno=ta.cardno  and convert(datetime,convert(varchar,ta.punchdatetime,101),101)  between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)   and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)   Order By  ta.punchdatetime  ");
                    ReportDataSource rdsManualPunch = new ReportDataSource("MonthlyMachinePunchDs", dt);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/MonthlyMachinePunchReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsManualPunch);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Leave details for one day, with rptfrdt passed as both bounds.
                if (Session["ReportName"] == "Select_LeaveDetail")
                {
                    DataTable dt = TelreVo.BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                    ReportDataSource rdsLeavedetail = new ReportDataSource("Select_LeaveDetailReportDataSet", dt);
                    ReportViewer1.LocalReport.ReportPath = "Report/Select_LeaveDetailReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsLeavedetail);
                    ReportViewer1.LocalReport.Refresh();
                }
                // The monthly leave-detail variant passes the full range and uses the
                // report_Danish layout.
                if (Session["ReportName"] == "RdMonthlyLeaveDetails")
                {
                    DataTable dt = TelreVo.BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                    ReportDataSource rdsLeavedetail = new ReportDataSource("Select_LeaveDetailReportDataSet", dt);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/Monthly_LeaveDetailReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsLeavedetail);
                    ReportViewer1.LocalReport.Refresh();
                }
                // YearlyAbsent passes Session["Year"] to Select_YearlyAbsentReport as text.
                if (Session["ReportName"] == "YearlyAbsent")
                {
                    DataTable dt = TelreVo.BusinessObject.Select_YearlyAbsentReport(Session["Year"].ToString());
                    ReportDataSource rdsYearlyAbsent = new ReportDataSource("YearlyAbsentDataSet", dt);
                    ReportViewer1.LocalReport.ReportPath = "Report/YearlyAbsentReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsYearlyAbsent);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Select_YearlyLeaveBal needs an int, so Convert.ToInt32 throws when
                // Session["Year"] is not numeric text.
                if (Session["ReportName"] == "Select_YearlyLeaveBal")
                {
                    DataTable dt = TelreVo.BusinessObject.Select_YearlyLeaveBal(Convert.ToInt32(Session["Year"].ToString()));
                    ReportDataSource rdsLeaveBal = new ReportDataSource("YearlyLeave_BalReportDataSet", dt);
                    ReportViewer1.LocalReport.ReportPath = "Report/YearlyLeave_BalReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsLeaveBal);
                    ReportViewer1.LocalReport.Refresh();
                }
                // YearlyPresent passes the year as text, the same way as YearlyAbsent.
                if (Session["ReportName"] == "YearlyPresent")
                {
                    DataTable dt = TelreVo.BusinessObject.Select_YearlyPresentReport(Session["Year"].ToString());
                    ReportDataSource rdsYearlyPresent = new ReportDataSource("YearlyPresentDataSet", dt);
                    ReportViewer1.LocalReport.ReportPath = "Report/YearlyPresentReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsYearlyPresent);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Binds the shared monthly attendance table to the Salary layout under
                // SalaryReportDataSet.
                if (Session["ReportName"] == "MonthlyStatement")
                {
                    DataTable dt = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                    ReportDataSource rdsSalary = new ReportDataSource("SalaryReportDataSet", dt);
                    ReportViewer1.LocalReport.ReportPath = "Report/SalaryReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsSalary);
                    ReportViewer1.LocalReport.Refresh();
                }
                // The salary branches convert rptfrdt and rpttodt with Convert.ToInt32, so for
                // these report names those keys must hold integer text; a date string throws
                // FormatException. RdEsi, Overtime and RdPfStatement share the name
                // SalaryMonthlyStatementDataSet.
                if (Session["ReportName"] == "RdEsi")
                {
                    DataTable dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                    ReportDataSource rdsSalary = new ReportDataSource("SalaryMonthlyStatementDataSet", dt);
                    ReportViewer1.LocalReport.ReportPath = "Report/ESIReport1.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsSalary);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Overtime pay uses the same paid-salary rows as RdEsi with the OtSalaryReport1
                // layout.
                if (Session["ReportName"] == "Overtime")
                {
                    DataTable dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                    ReportDataSource rdsSalary = new ReportDataSource("SalaryMonthlyStatementDataSet", dt);
                    ReportViewer1.LocalReport.ReportPath = "Report/OtSalaryReport1.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsSalary);
                    ReportViewer1.LocalReport.Refresh();
                }
                // The PF statement uses the same paid-salary rows and dataset name with its own
                // layout.
                if (Session["ReportName"] == "RdPfStatement")
                {
                    DataTable dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                    ReportDataSource rdsSalary = new ReportDataSource("SalaryMonthlyStatementDataSet", dt);
                    ReportViewer1.LocalReport.ReportPath = "Report/PfStatementReport1.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsSalary);
                    ReportViewer1.LocalReport.Refresh();
                }
                // RdMonthlyStatement, RdMonthlyStatement1, Rdpayslip and RdpayslipV share the
                // MonthlySalaryStatementsDataSet name and take their layouts from
                // SalaryReports_Danish.
                if (Session["ReportName"] == "RdMonthlyStatement")
                {
                    DataTable dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                    ReportDataSource rdsSalary = new ReportDataSource("MonthlySalaryStatementsDataSet", dt);
                    ReportViewer1.LocalReport.ReportPath = "SalaryReports_Danish/MonthlySalaryStatements.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsSalary);
                    ReportViewer1.LocalReport.Refresh();
                }
                // A second statement layout over the same paid-salary rows.
                if (Session["ReportName"] == "RdMonthlyStatement1")
                {
                    DataTable dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                    ReportDataSource rdsSalary = new ReportDataSource("MonthlySalaryStatementsDataSet", dt);
                    ReportViewer1.LocalReport.ReportPath = "SalaryReports_Danish/MonthlySalaryStatements1.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsSalary);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Payslips are built from the same rows as the monthly statements.
                if (Session["ReportName"] == "Rdpayslip")
                {
                    DataTable dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                    ReportDataSource rdsSalary = new ReportDataSource("MonthlySalaryStatementsDataSet", dt);
                    ReportViewer1.LocalReport.ReportPath = "SalaryReports_Danish/Monthly_PaySlip.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsSalary);
                    ReportViewer1.LocalReport.Refresh();
                }
                // The V payslip layout uses the same data and dataset name as Rdpayslip.
                if (Session["ReportName"] == "RdpayslipV")
                {
                    DataTable dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                    ReportDataSource rdsSalary = new ReportDataSource("MonthlySalaryStatementsDataSet", dt);
                    ReportViewer1.LocalReport.ReportPath = "SalaryReports_Danish/Monthly_PaySlipV.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsSalary);
                    ReportViewer1.LocalReport.Refresh();
                }
                // TDS details take their bounds from FYear and TYear as integers, where
                // non-numeric text throws. The layout comes from SalaryReports.
                if (Session["ReportName"] == "RDTdsDetailsReport")
                {
                    DataTable dt = TelreVo.BusinessObject.Select_TDSReport_Print(Convert.ToInt32(Session["FYear"].ToString()), Convert.ToInt32(Session["TYear"].ToString()));
                    ReportDataSource rds = new ReportDataSource("TdsDetailsReportDataSet", dt);
                    ReportViewer1.LocalReport.ReportPath = "SalaryReports/TdsDetailsReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rds);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Leave days by type, using style 103, so rptfrdt and rpttodt must be dd/MM/yyyy.
                // @ToYear is characters 6-9 of rpttodt, and @FromYear comes from Session["year"].
                // LTypeCode is returned as the code, " / " and the leave value, and Empcode is
                // returned as DeptId. Only days whose LeaveCode matches a leave type appear.
                if (Session["ReportName"] == "OptLeaveTran")
                {
                    string strcasualleave2 = "Select Convert(char(10),T.dateOffice,103) as DateOffice, E.Empcode as DeptId,E.EmpName,D.Dept_Name,L.LTypeCode + ' / '+ CONVERT(varchar(10), t.LeaveValue) as LTypeCode ,l.LTypeName,    C.CompanyName,B.Branch_Name   from Tran_Attendance T,Mst_Employee E,Mst_LeaveType L,Mst_Department D,Mst_Company C,Mst_Branch B,Temp_EmpId T1    WHere T.EmpId=E.EmpId and T.LeaveCode=l.LTypeCode   ANd E.DeptId=D.DeptId and    C.companyId=E.CompanyId and b.BranchId=E.BranchId  and T.EmpId=T1.EmpId      and year(t.dateoffice) between @FromYear and @ToYear   and convert(datetime,Convert(char(10),T.dateOffice,103),103)  Between  convert(datetime,@FromDate,103) and  convert(datetime,@ToDate,103)  ";
                    DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), strcasualleave2, new SqlParameter("@FromYear", Session["year"].ToString()), new SqlParameter("@ToYear", Session["rpttodt"].ToString().Substring(6, 4)), new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
                    ReportDataSource rds = new ReportDataSource("Monthly_Leave_TransactionDataSet", dt);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/Monthly_Leave_Transaction.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rds);
                    ReportViewer1.LocalReport.Refresh();
                }
                // The year is the first four characters of rptfrdt. Balance is each opening per
                // leave type minus that type's LeaveValue summed for the year, and isnull turns no
                // usage into 0. An opening of 12 with 2.5 used gives Consume 2.5 and Balance 9.5.
                // Rows with an empty LTypeCode are skipped.
                if (Session["ReportName"] == "YearlyLeaveBalance")
                {
                    string r = Session["rptfrdt"].ToString().Substring(0, 4);
                    string asd = "Select Distinct  Emp.EmpCode ,emp.CardNo,emp.EmpName  ,m.Opening,(select isnull(sum(LeaveValue),0) as TotalConsume from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=@Year) as Consume,m.Opening-(select isnull(sum(LeaveValue),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=@Year) as Balance, m.LTypeCode as Leave ,b.Branch_Name,c.CompanyName,d.Dept_Name ,desig.Desig_Name, 'temp1' as temp1,'Temp2' as temp2 ,'Temp3' as temp3,'temp4' as temp4 from  Mst_LeaveOpening m  ,Mst_Employee Emp,Mst_Branch b,Mst_company c, Mst_Department d ,Mst_Designation desig, temp_empid tt  where  YearNo=@Year  ANd m.LTypeCode<>'' and  Emp.BranchId=b.BranchId and emp.companyid=c.companyid and emp.DeptId=d.DeptId  and emp.DesigId=desig.desigid  And m.empid=emp.EmpId   and m.empid=tt.empid ";
                    DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), asd, new SqlParameter("@Year", r));
                    
                    ReportDataSource rds = new ReportDataSource("YearlyLeaveBalanceReportDataSet", dt);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/YearlyLeaveBalanceReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rds);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Calls MonthlyPerformanceWithLeaveReport with both session dates but uses the
                // daily layout.
                if (Session["ReportName"] == "DailyRdPerformancewithLeave")
                {
                    DataTable dts = TelreVo.BusinessObject.MonthlyPerformanceWithLeaveReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                    ReportDataSource rdsMmonthly = new ReportDataSource("MonthlyPerformanceLeaveReportDataSet", dts);
                    ReportViewer1.LocalReport.ReportPath = "report_Danish/DailyPerformanceLeaveReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdsMmonthly);
                    ReportViewer1.LocalReport.Refresh();
                }
                // Runs Select_BreakReport_Print as the first statement of the batch, with the two
                // quoted session dates as arguments.
                if (Session["ReportName"] == "MonthlyBreakwisePerformance")
                {
                    DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " Select_BreakReport_Print   '" + SqlText(Session["rptfrdt"].ToString()) + "','" + SqlText(Session["rpttodt"].ToString()) + "'");
                    DataSet Ds = new DataSet();
                    Ds.Tables.Add(dt);
                    ReportDataSource rdsBreaks = new ReportDataSource("BreaksReportDataSet", Ds.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report/BreaksReport.rdlc";
                    this.ReportViewer1.LocalReport.DataSources.Add(rdsBreaks);
                    ReportViewer1.LocalReport.Refresh();
                }
                // The daily break variant passes rptfrdt twice and uses the DailyBreaksReport
                // layout.
                if (Session["ReportName"] == "BreakwisePerformance")
                {
                    DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " Select_BreakReport_Print   '" + SqlText(Session["rptfrdt"].ToString()) + "','" + SqlText(Session["rptfrdt"].ToString()) + "'");
                    DataSet Ds = new DataSet();
                    Ds.Tables.Add(dt);
                    ReportDataSource rdsBreaks = new ReportDataSource("BreaksReportDataSet", Ds.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "report/DailyBreaksReport.rdlc";
                    this.ReportViewer1.LocalReport.DataSources.Add(rdsBreaks);
                    ReportViewer1.LocalReport.Refresh();
                }
                // GPS rows from GprReportRowData matched by card and limited to Temp_EmpId. The
                // filter keeps the day where Punchdatetime1 in style 112 equals rptfrdt, so
                // rptfrdt must be yyyyMMdd. The trailing spaces that char(10) pads are ignored by
                // the comparison.
                if (Session["ReportName"] == "rdDistance")
                {
                    DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), @"select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112)='" + SqlText(Session["rptfrdt"].ToString()) + "'  order by G.cardno");
                    DataSet ds = new DataSet();
                    ds.Tables.Add(dt);
                    ReportDataSource rds = new ReportDataSource("GpsDataSet", ds.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSRouting.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rds);
                    ReportViewer1.Visible = true;
                    ReportViewer1.LocalReport.Refresh();
                }
                // Uses the same filter as rdDistance. t1 is HH:mm of Punchdatetime1 and t2 is
                // HH:mm:ss of Punchdatetime2.
                if (Session["ReportName"] == "RdWorkinghrs")
                {
                    DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), @"select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112)='" + SqlText(Session["rptfrdt"].ToString()) + "'  order by G.cardno");
                    DataSet ds = new DataSet();
                    ds.Tables.Add(dt);
                    ReportDataSource rds = new ReportDataSource("GpsDataSet", ds.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSDurationReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rds);
                    ReportViewer1.Visible = true;
                    ReportViewer1.LocalReport.Refresh();
                }
                // Manual punches that carry image data, kept where the style-112 text of
                // Punchdatetime lies between rptfrdt and rpttodt, both as yyyyMMdd. t1 is the
                // punch as dd/mm/yyyy followed by HH:mm, and t5 is the stored location.
                if (Session["ReportName"] == "RdOtherReport")
                {
                    DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName , convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2,'t3' as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID  And ImageData is not null  And Convert(char(10),Punchdatetime,112)  between '" + SqlText(Session["rptfrdt"].ToString()) + "' and  '" + SqlText(Session["rpttodt"].ToString()) + "' order by G.Punchdatetime,  G.cardno");
                    DataSet ds = new DataSet();
                    ds.Tables.Add(dt);
                    ReportDataSource rds = new ReportDataSource("GpsPhotoReportDataSet", ds.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "Gpsreport_Danish/GpsPhotoReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rds);
                    ReportViewer1.Visible = true;
                    ReportViewer1.LocalReport.Refresh();
                }
                // Monthly GPS routing with a yyyyMMdd text range. There is no Temp_EmpId join, so
                // every employee with matching GPS rows is included, ordered by time and card.
                if (Session["ReportName"] == "rdmonthlyDistance")
                {
                    DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), @"select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112) between  '" + SqlText(Session["rptfrdt"].ToString()) + "'  and '" + SqlText(Session["rpttodt"].ToString()) + "'  order by Punchdatetime1,G.cardno");
                    DataSet ds = new DataSet();
                    ds.Tables.Add(dt);
                    ReportDataSource rds = new ReportDataSource("GpsDataSet", ds.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSRoutingmonthly.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rds);
                    ReportViewer1.Visible = true;
                    ReportViewer1.LocalReport.Refresh();
                }
                // Unlike the daily working-hours branch, the range here uses style-101 datetimes,
                // so the session dates must be MM/dd/yyyy. There is no Temp_EmpId join.
                if (Session["ReportName"] == "RdmonthlyWorkinghrs")
                {
                    DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), @"select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And convert(datetime,Convert(char(10),Punchdatetime1,101),101) between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101) and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)  order by Punchdatetime1,G.cardno");
                    DataSet ds = new DataSet();
                    ds.Tables.Add(dt);
                    ReportDataSource rds = new ReportDataSource("GpsDataSet", ds.Tables[0]);
                    ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSDurationMonthlyReport.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rds);
                    ReportViewer1.Visible = true;
                    ReportViewer1.LocalReport.Refresh();
                }
                // Uses the RdOtherReport columns over a style-101 datetime range without
                // Temp_EmpId, with the layout read from the Gpsreport folder.
                if (Session["ReportName"] == "RdmonthlyOtherReport")
                {
                    DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2,'t3' as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID  And ImageData is not null  And convert(datetime,Convert(char(10),Punchdatetime,101),101) between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101) and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)  order by Punchdatetime,G.cardno");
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
    }
    /// <summary>
    /// Cancel returns to welcome.aspx.
    /// </summary>
    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
    /// <summary>
    /// Returns to the page named in Session["pagename"]; when that key is missing, ToString throws
    /// NullReferenceException.
    /// </summary>
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        Response.Redirect(Session["pagename"].ToString());
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
    }
}
