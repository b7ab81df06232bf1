using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Reporting.WebForms;
using System.Data.SqlClient;
using System.Data;
using adoHelper = Heidarpour.HandySolutions.ADOController.MsSql.adoHandler;
using System.Drawing;


public partial class Thai_ReportViewer :  System.Web.UI.Page
{
    string comp_name, comp_address, comp_phone;

    protected void Page_Load(object sender, EventArgs e)
    {
        Title = "Report->:Thai_Report Viewer";
        // Tells browsers and proxies not to cache the page, so going back to it asks the server
        // again instead of showing an old report.
        this.Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // Data sources are added only on the first request. The viewer's own postbacks (paging,
        // export) keep the loaded report, and adding the same data source again would give it a
        // second one.
        if (!IsPostBack)
        {
            // Every report below reads its filters and the connection string from the session, so
            // a request without a signed-in user is sent back before any query runs.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                // Response.Redirect(string) already ends the response. The return makes it plain
                // that nothing after this point runs for an anonymous request.
                return;
            }

            // Each report is a separate if on the "ReportName" value set by the picker page.
            // Several blocks run only if several names match, and any name that matches none
            // leaves the viewer empty.
            if (Session["ReportName"] == "Department")
            {
                DataTable dt = TelreVo.BusinessObject.SelectMst_DepartmentPrint();
                DataSet DS = new DataSet();
                DS.Tables.Add(dt);
                ReportDataSource rsds = new ReportDataSource("DepartmentReport", (DS.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/DepartmentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds);

                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh(); ;
            }
            if (Session["ReportName"] == "Desgnation")
            {
                DataTable dt3 = TelreVo.BusinessObject.SelectMst_DesignationPrint();
                DataSet DS3 = new DataSet();
                DS3.Tables.Add(dt3);
                ReportDataSource rsds2 = new ReportDataSource("DesigReport", (DS3.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/DesigReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds2);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Branch")
            {
                string branchPer;
                // SqlDigits strips everything but digits, commas and slashes, because the
                // permission list goes unquoted into IN(...). For example, "3,7,12" stays
                // "3,7,12".
                branchPer = SqlDigits(Session["Branch_per"].ToString());
                // When nothing is left, "0" is used so the query reads IN(0), which is valid SQL
                // and returns no rows. An empty IN() would be a syntax error.
                if (branchPer.Length <= 0)
                { branchPer = "0"; }
                DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString()," SELECT [Branch_Name],[Address],[PhoneNo],[EmailId]  FROM dbo.Mst_Branch where BranchId in(" + branchPer + ") Order by [Branch_Name]  ");
                DataSet DS1 = new DataSet();
                DS1.Tables.Add(dt1);
                ReportDataSource rsds1 = new ReportDataSource("DataSetBranch", (DS1.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/ReportBranch.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds1);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Grade")
            {
                DataTable dt4 = TelreVo.BusinessObject.SelectMst_GradePrint();
                DataSet DS4 = new DataSet();
                DS4.Tables.Add(dt4);
                ReportDataSource rsds3 = new ReportDataSource("DataSetGrade", (DS4.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/ReportGrade.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds3);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "EmploymentType")
            {
                DataTable dt5 = TelreVo.BusinessObject.SelectMst_EmploymentTypePrint();
                DataSet DS5 = new DataSet();
                DS5.Tables.Add(dt5);
                ReportDataSource rsds4 = new ReportDataSource("DataSetEmploymentType", (DS5.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/ReportEmploymentType.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds4);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "ShiftDetail")
            {
                DataTable dt6 = TelreVo.BusinessObject.SelectMst_ShiftPrint();
                DataSet DS6 = new DataSet();
                DS6.Tables.Add(dt6);
                ReportDataSource rsds5 = new ReportDataSource("DataSetShiftDetails", (DS6.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/ReportShiftDetails.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds5);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "Company")
            {
                string companyPer = "";
                // "Company_per" must be present in the session; ToString on a missing entry throws
                // before the length check.
                if (Session["Company_per"].ToString().Length > 0)
                { companyPer = SqlDigits(Session["Company_per"].ToString()); }
                else { companyPer = "0"; }
                DataTable dt7 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString()," SELECT [CompanyName],[Description],[Address],[PhoneNo] ,[Vat_No],[Pf_No],[Tan_No],[Reg_No],[Esi_No],[Pan_No]  FROM dbo.Mst_Company  Where Companyid in(" + companyPer + ")  Order by [CompanyName] ");
                DataSet DS7 = new DataSet();
                DS7.Tables.Add(dt7);
                ReportDataSource rsds6 = new ReportDataSource("CompanyReportDataset", (DS7.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/CompanyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds6);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Holiday")
            {
                DataTable dt8 = TelreVo.BusinessObject.SelectMst_HolidayPrint();
                DataSet DS8 = new DataSet();
                DS8.Tables.Add(dt8);
                ReportDataSource rsds7 = new ReportDataSource("DataSetHoliDays", (DS8.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/ReportHoliDays.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds7);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "LeaveType")
            {
                DataTable dt9 = TelreVo.BusinessObject.SelectMst_LeaveTypePrint();
                DataSet DS9 = new DataSet();
                DS9.Tables.Add(dt9);
                ReportDataSource rsds8 = new ReportDataSource("DataSetLeaveType", (DS9.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/ReportLeaveType.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds8);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Employee")
            {
                string branchPer = "";
                // Unlike the Branch report, a missing "Branch_per" is allowed here. It is stored
                // as "0" so later reads of the key do not throw, and the report comes back empty.
                if (Session["Branch_per"] != null)
                {
                    branchPer = SqlDigits(Session["Branch_per"].ToString());
                    if (branchPer.Length == 0)
                    {
                        branchPer = "0";
                    }
                }
                else { Session["Branch_per"] = "0"; branchPer = "0"; }

                // These are inner joins. An employee missing a company, department, designation,
                // branch, time policy or shift row does not appear.
                DataTable dt10 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),"   select a.PhoneNo as ShiftName ,empname,FatherName,EmpCode,CardNo,convert(char(10),DateofJoin,103) as DateofJoin,   convert(char(10),ShiftStartDate,103) as ShiftStartDate,  b.CompanyName,c.Dept_Name,d.Desig_Name,e.Branch_Name,f.OfficeTimePolicyName,  g.ShiftName,a.ShiftType,g.FirstOffDay,g.SecondOffDayType,g.SecondOffDay,g.SecondWeekOffDays  From dbo.mst_employee a,dbo.Mst_Company b,dbo.Mst_Department C,dbo.Mst_Designation d,dbo.Mst_Branch e,   dbo.Mst_EmpOfficeTime f,dbo.Mst_Shift g  where a.CompanyId=b.CompanyId and a.DeptId =c.DeptId and a.DesigId=d.DesigId  and a.branchid=e.BranchId and a.OTimePoliceId =f.OTimePoliceId and a.shiftid=g.ShiftId and a.branchid in(" + branchPer + ") order by EmpCode   ");
                DataSet DS10 = new DataSet();
                DS10.Tables.Add(dt10);
                ReportDataSource rsds9 = new ReportDataSource("DataSetEmployeeReport", (DS10.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/ReportEmployee.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds9);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Emptimepolicy")
            {
                DataTable dt11 = TelreVo.BusinessObject.Selectmst_employeeTimePolicyPrint();
                DataSet DS11 = new DataSet();
                DS11.Tables.Add(dt11);
                ReportDataSource rsds10 = new ReportDataSource("DataSetOfficeTomePolicy", (DS11.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/ReporOfficeTimePolicy.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds10);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Dailyperfomence")
            {
                DataTable dt12 = TelreVo.BusinessObject.Select_DailyPerformanceReportPrint(Session["rptfrdt"].ToString());
                DataSet DS12 = new DataSet();
                DS12.Tables.Add(dt12);
                ReportDataSource rsds11 = new ReportDataSource("ReportDailyperfomenceDs1", (DS12.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/ReportDailyperfomence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds11);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "DailyAttendence")
            {
                DataTable dt13 = TelreVo.BusinessObject.Select_DailyAttendenceReportPrint(Session["rptfrdt"].ToString());
                DataSet DS13 = new DataSet();
                DS13.Tables.Add(dt13);
                ReportDataSource rsds12 = new ReportDataSource("DataSetDailyAttendence", (DS13.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/ReportDailyAttendence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds12);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "NytShiftReportWithDate")
            {
                string x;
                // Style 103 turns dateoffice into dd/mm/yyyy text, so "rptfrdt" must be in that
                // exact form (for example "05/03/2024") to match. The join to Temp_empid limits
                // rows to the employees chosen on the earlier page.
                x = "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,convert(char(10),IN1,103)as Datein,convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,103)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(varchar(10),t.dateoffice,103)='" + SqlText(Session["rptfrdt"].ToString()) + "' order by e.empcode,e.cardno   ";
                DataTable dt14 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), x);
                DataSet DS14 = new DataSet();
                DS14.Tables.Add(dt14);
                ReportDataSource rsds13 = new ReportDataSource("DailyNytReportDataSet", (DS14.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/DailyNytReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds13);
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "MNytShiftReportWithDate")
            {
                string mnyt;
                // Style 101 gives mm/dd/yyyy text, which is turned back into a date on both sides,
                // so BETWEEN compares dates, not characters. For example, "03/20/2023" does not
                // fall between "03/01/2024" and "03/31/2024".
                mnyt = "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,  convert(char(10),IN1,120)as Datein,convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,120)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)  And  convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)order by e.empcode,e.cardno   ";
                DataTable dt14 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), mnyt);
                DataSet DS14 = new DataSet();
                DS14.Tables.Add(dt14);
                ReportDataSource rsds13 = new ReportDataSource("DailyNytReportDataSet", (DS14.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/MonthlyNytReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds13);
                ReportViewer1.LocalReport.Refresh();


            }
            if (Session["ReportName"] == "MNytShiftReportWithDate1")
            {
                string mnyt;
                // The column aliases become the header row of the downloaded sheet, so renaming
                // them changes what users see in Excel.
                mnyt = "select  Distinct ROW_NUMBER() Over (Order by empcode) As [S.N.],e.empcode  'Emp ID',e.Empname as ' First Name' ,'' as 'Middle Name' ,'' as 'Last Name', convert(char(10),IN1,120) as 'Date Of Month',convert(char(5),IN1,108)as 'Arrival Time',convert(char(5),OUT2,108) as 'Departure Time',  dbo.convertTime(t.HOURSWORKED) AS 'Total working Hrs in a day' from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)  And  convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)order by e.empcode   ";
                DataTable dt14 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), mnyt);
                DataSet DS14 = new DataSet();
                DS14.Tables.Add(dt14);

                // A DataGrid is used only to render the table as HTML. Excel opens the HTML
                // because of the content type set below.
                DataGrid gv = new DataGrid();
                gv.DataSource = dt14;
                gv.DataBind();

                // DateTime.Now.Date converts to text in the server culture and still includes a
                // time part. Slashes are removed because they cannot appear in a file name. In a
                // culture that writes dates with slashes, "03/15/2024 00:00:00" becomes "03152024
                // 00:00:00".
                string filename = "BooksList-" + DateTime.Now.Date + ".xls";
                filename = filename.Replace("/", "");
                // Anything already buffered for the page is dropped, so the download holds only
                // the style block and the grid.
                Response.ClearContent();
                Response.Buffer = true;
                Response.AddHeader("content-disposition", "attachment; filename=" + filename);

                Response.ContentType = "application/vnd.ms-excel";

                // Turns off view state so no hidden view-state data is written into the exported
                // file.
                this.EnableViewState = false;
                System.IO.StringWriter tw = new System.IO.StringWriter();
                HtmlTextWriter hw = new HtmlTextWriter(tw);

                gv.HeaderStyle.Font.Bold = true;
                gv.RenderControl(hw);
                // The style block is written before the table so Excel applies the borders and
                // centring to it.
                Response.Write("<style> TABLE { border:dotted 1px #999; } TD { border:dotted 1px #D5D5D5; text-align:center } </style>");

                Response.Write(tw.ToString());
                // Response.End throws ThreadAbortException to stop the request. Nothing after it
                // runs, including the assignment below and any later report block.
                Response.End();
                gv = null;


            }
            if (Session["ReportName"] == "DailyPresent")
            {
                DataTable dt18 = TelreVo.BusinessObject.Select_DailyAbsetismReportPrint1(Session["rptfrdt"].ToString());
                DataSet DS18 = new DataSet();
                DS18.Tables.Add(dt18);
                ReportDataSource rsds17 = new ReportDataSource("DataSetDailyPresent", (DS18.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/ReportDailyPresent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds17);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "dailyAbsent")
            {
                DataTable dt41 = TelreVo.BusinessObject.Select_DailyAbsetismReportPrint(Session["rptfrdt"].ToString());
                DataSet DS41 = new DataSet();
                DS41.Tables.Add(dt41);
                ReportDataSource rsds37 = new ReportDataSource("DailyAbsentReportDataSet", (DS41.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/DailyAbsentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds37);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyPunhingreport")
            {
                DataTable dt1a = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(),"SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime], Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks], Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay], Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate, Ta.LEAVECODE as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as CompanyName,dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as Branch_Name, Ta.LUNCHLATEARRIVAL,ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED,des.Desig_name,Right(CONVERT(VARCHAR(5),Ta.punch1,108),7)    as temp1,Right(CONVERT(VARCHAR(5),Ta.punch2,108),7)    as temp2,Right(CONVERT(VARCHAR(5),Ta.punch3,108),7)    as temp3,Right(CONVERT(VARCHAR(5),Ta.punch4,108),7)    as temp4,Right(CONVERT(VARCHAR(5),Ta.Punch5,108),7) as punch5,Right(CONVERT(VARCHAR(5),Ta.Punch6,108),7) as punch6,Right(CONVERT(VARCHAR(5),Ta.Punch7,108),7) as punch7,Right(CONVERT(VARCHAR(5),Ta.Punch8,108),7) as punch8,Right(CONVERT(VARCHAR(5),Ta.Punch9,108),7) as punch9,Right(CONVERT(VARCHAR(5),Ta.Punch10,108),7) as punch10,Right(CONVERT(VARCHAR(5),Ta.Punch11,108),7) as punch11,Right(CONVERT(VARCHAR(5),Ta.Punch12,108),7) as punch12,Right(CONVERT(VARCHAR(5),Ta.Punch13,108),7) as punch13,Right(CONVERT(VARCHAR(5),Ta.Punch14,108),7) as punch14,Right(CONVERT(VARCHAR(5),Ta.Punch15,108),7) as punch15,Right(CONVERT(VARCHAR(5),Ta.Punch16,108),7) as punch16,Right(CONVERT(VARCHAR(5),Ta.Punch17,108),7) as punch17,Right(CONVERT(VARCHAR(5),Ta.Punch18,108),7) as punch18 FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,dbo.Mst_Designation des,dbo.Temp_EmpId e where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId and des.desigid=me.desigid and convert(varchar(10),ta.dateoffice,101)='" + SqlText(Session["rptfrdt"].ToString().Trim()) + "'");
                DataSet DS1a = new DataSet();
                DS1a.Tables.Add(dt1a);
                ReportDataSource rsds1a = new ReportDataSource("AllinOutDataSet2", (DS1a.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/AllInoutReportNew.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds1a);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyPunhingreport")
            {


                string s1, s2;
                // Reorders "rptfrdt" from dd/mm/yyyy to mm/dd/yyyy, which needs at least 10
                // characters or Substring throws. For example, "25/12/2023" gives "12" + "/" +
                // "25" + "/" + "2023" = "12/25/2023". SqlDigits keeps the slashes, and the result
                // goes into the query as quoted text.
                s1 = SqlDigits(Session["rptfrdt"].ToString().Substring(3, 2) + "/" +Session["rptfrdt"].ToString().Substring(0, 2) + "/" +Session["rptfrdt"].ToString().Substring(6, 4));
                s2 = SqlDigits(Session["rpttodt"].ToString().Substring(3, 2) + "/" + Session["rpttodt"].ToString().Substring(0, 2) + "/" + Session["rpttodt"].ToString().Substring(6, 4));

                // The date range is read as style-101 dates (mm/dd/yyyy), so "rptfrdt" and
                // "rpttodt" must be in that form here, unlike the reordered copies above.
                DataTable dt1b = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(),"SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime], Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks], Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], '" + s2 + "' AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay], Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate, Ta.LEAVECODE as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as CompanyName,'" + s1 + "' as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as Branch_Name, Ta.LUNCHLATEARRIVAL,ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED,des.Desig_name,Right(CONVERT(VARCHAR(5),Ta.punch1,108),7)    as temp1,Right(CONVERT(VARCHAR(5),Ta.punch2,108),7)    as temp2,Right(CONVERT(VARCHAR(5),Ta.punch3,108),7)    as temp3,Right(CONVERT(VARCHAR(5),Ta.punch4,108),7)    as temp4,Right(CONVERT(VARCHAR(5),Ta.Punch5,108),7) as punch5,Right(CONVERT(VARCHAR(5),Ta.Punch6,108),7) as punch6,Right(CONVERT(VARCHAR(5),Ta.Punch7,108),7) as punch7,Right(CONVERT(VARCHAR(5),Ta.Punch8,108),7) as punch8,Right(CONVERT(VARCHAR(5),Ta.Punch9,108),7) as punch9,Right(CONVERT(VARCHAR(5),Ta.Punch10,108),7) as punch10,Right(CONVERT(VARCHAR(5),Ta.Punch11,108),7) as punch11,Right(CONVERT(VARCHAR(5),Ta.Punch12,108),7) as punch12,Right(CONVERT(VARCHAR(5),Ta.Punch13,108),7) as punch13,Right(CONVERT(VARCHAR(5),Ta.Punch14,108),7) as punch14,Right(CONVERT(VARCHAR(5),Ta.Punch15,108),7) as punch15,Right(CONVERT(VARCHAR(5),Ta.Punch16,108),7) as punch16,Right(CONVERT(VARCHAR(5),Ta.Punch17,108),7) as punch17,Right(CONVERT(VARCHAR(5),Ta.Punch18,108),7) as punch18 FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,dbo.Mst_Designation des,dbo.Temp_EmpId e where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId and des.desigid=me.desigid and convert(datetime,convert(varchar(10),ta.dateoffice,101),101) between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString().Trim()) + "',101)  and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)  order by  dateoffice");
                DataSet DS1b = new DataSet();
                DS1b.Tables.Add(dt1b);
                ReportDataSource rsds1b = new ReportDataSource("AllinOutDataSet2", (DS1b.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/AllInoutReportNewMonthly.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds1b);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "Accessreportwithlocation")
            {
                string query;
                query = "select  t.MachineNo,Branch_name as Location,Empcode,empname as EmployeeName,convert(char(10),punchdatetime,103) as 'Visit-Date',convert(char(5),punchdatetime,108) as 'Visit-Time' from "
                    + " tran_machinerawpunch t , mst_employee e, mst_machineType1 m ,mst_branch B where t.cardno=e.cardno and e.branchid=B.branchid    And  m.machineno=t.machineno and " +
                    " convert(datetime,convert(varchar(10),punchdatetime,101),101)  Between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101) And   convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101) Order by Empcode , punchdatetime";
                DataTable dt18 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(), query);
                DataSet DS18 = new DataSet();
                DS18.Tables.Add(dt18);
                ReportDataSource rsds17 = new ReportDataSource("DailypunchingDataSet", (DS18.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/AccessReportwithlocation.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds17);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyOverTime")
            {
                DataTable dt23 = TelreVo.BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());
                DataSet DS23 = new DataSet();
                DS23.Tables.Add(dt23);
                ReportDataSource rsds22 = new ReportDataSource("DataSetDaily_ot_Time", (DS23.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/ReportDaily_ot_Time.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds22);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Dailyovertimesummay")
            {
                DataTable dt24 = TelreVo.BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());
                DataSet DS24 = new DataSet();
                DS24.Tables.Add(dt24);
                ReportDataSource rsds23 = new ReportDataSource("DataSetDailyOT", (DS24.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/ReportDailyOTSummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds23);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyDepartmentwisesummary")
            {
                DataTable dt25 = TelreVo.BusinessObject.Select_DailyDeptwiseReportPrint(Session["rptfrdt"].ToString());
                DataSet DS25 = new DataSet();
                DS25.Tables.Add(dt25);
                ReportDataSource rsds24 = new ReportDataSource("DataSetDailyDepartmentwisesummary", (DS25.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/ReportDailyDepartmentwisesummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds24);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyLateArrival")
            {
                DataTable dt26 = TelreVo.BusinessObject.Select_DailyLateArrival(Session["rptfrdt"].ToString());
                DataSet DS26 = new DataSet();
                DS26.Tables.Add(dt26);
                ReportDataSource rsds25 = new ReportDataSource("DataSetDailyLateArrival", (DS26.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/ReportDailyLateArrival.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds25);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyEarlyDeparture")
            {
                DataTable dt27 = TelreVo.BusinessObject.Select_DailyEarlyDeparture(Session["rptfrdt"].ToString());
                DataSet DS27 = new DataSet();
                DS27.Tables.Add(dt27);
                ReportDataSource rsds26 = new ReportDataSource("DataSetDailyEarlyDeparture", (DS27.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/ReportDailyEarlyDeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds26);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyEarlyDeparture")
            {
                DataTable dt28 = TelreVo.BusinessObject.Select_DailyEarlyDeparture(Session["rptfrdt"].ToString());
                DataSet DS28 = new DataSet();
                DS28.Tables.Add(dt28);
                ReportDataSource rsds27 = new ReportDataSource("DataSetDailyEarlyDeparture", (DS28.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/ReportDailyEarlyDeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds27);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "AllIn_OutReport")
            {
                string query;
                query = "Seelct_In_Out_Table_Print  '" + SqlText(Session["rptfrdt"].ToString()) + "'";

                DataTable dt31 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),query);
                DataSet DS31 = new DataSet();
                DS31.Tables.Add(dt31);
                ReportDataSource rsds30 = new ReportDataSource("DailyAll_InOutReportDataSet", (DS31.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/DailyAll_InOutReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds30);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "OutDutyReport")
            {
                // The same date is passed as both start and end, giving a one-day range. The third
                // argument is what separates this call (3) from the tea report (1), which uses the
                // same method.
                DataTable dt32 = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 3);
                ReportDataSource rsds31 = new ReportDataSource("TeaDailyReportDataSet", (dt32));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/OutDutyDailyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds31);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "LunchReport")
            {
                string query;
                query = "select Empname,e.empid,e.cardno,e.empname,b.shiftcode,branch_name,companyname,dept_name,desig_name ,convert(char(10),dateoffice,103) as dateoffice, '" + SqlText(Session["rptfrdt"].ToString()) + "' as fromDate,'" + SqlText(Session["rptfrdt"].ToString()) + "' as todate,CONVERT(char(5),Break1in,108) as Break1in,CONVERT(char(5),Break1out,108) as Break1out,CONVERT(char(5),Break2in,108) as Brach2in,CONVERT(char(5),Break2out,108) as Break1out,SUBSTRING(CONVERT(VARCHAR(20),(Break1out - Break1in),120),12,5)AS dur1, SUBSTRING(CONVERT(VARCHAR(20),(Break2out - Break2in),120),12,5)AS dur2,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from BreakDetails  b , mst_employee e ,temp_empid t,mst_department dept,mst_designation des, mst_company c,mst_branch b1 where e.empid=b.empid   and t.empid=e.empid and e.deptid=dept.deptid and e.desigid=des.desigid and e.companyid=c.companyid and e.branchid=b1.branchid and convert(char(10),dateoffice,101)='" + SqlText(Session["rptfrdt"].ToString()) + "'";
                DataTable dt32 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),query);
                ReportDataSource rsds31 = new ReportDataSource("NewBreakWiseReportDataSet", (dt32));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/NewBreakWiseReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds31);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "TearReport")
            {
                DataTable dt33 = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 1);
                ReportDataSource rsds32 = new ReportDataSource("TeaDailyReportDataSet", (dt33));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/TeaDailyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds32);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyTeaReport")
            {
                DataTable dt34 = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 1);
                ReportDataSource rsds33 = new ReportDataSource("TeaDailyReportDataSet", (dt34));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/TeaMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds33);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyOutDutyReport")
            {
                DataTable dt35 = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 3);
                ReportDataSource rsds34 = new ReportDataSource("TeaDailyReportDataSet", (dt35));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/OutDutyMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds34);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyLunchReport")
            {
                string query;
                query = "select Empname,e.empid,e.cardno,e.empname,b.shiftcode,branch_name,companyname,dept_name,desig_name ,convert(char(10),dateoffice,103) as dateoffice, '" + SqlText(Session["rptfrdt"].ToString()) + "' as fromDate,'" + SqlText(Session["rpttodt"].ToString()) + "' as todate,CONVERT(char(5),Break1in,108) as Break1in,CONVERT(char(5),Break1out,108) as Break1out,CONVERT(char(5),Break2in,108) as Brach2in,CONVERT(char(5),Break2out,108) as Break1out,SUBSTRING(CONVERT(VARCHAR(20),(Break1out - Break1in),120),12,5)AS dur1, SUBSTRING(CONVERT(VARCHAR(20),(Break2out - Break2in),120),12,5)AS dur2,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from BreakDetails  b , mst_employee e ,temp_empid t,mst_department dept,mst_designation des, mst_company c,mst_branch b1 where e.empid=b.empid   and t.empid=e.empid and e.deptid=dept.deptid and e.desigid=des.desigid and e.companyid=c.companyid and e.branchid=b1.branchid and convert(datetime,convert(char(10),dateoffice,101),101) BETWEEN convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)  AND convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101) ORDER BY  dateoffice";
                DataTable dt32 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),query);
                ReportDataSource rsds31 = new ReportDataSource("NewBreakWiseReportDataSet", (dt32));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/monthlyNewBreakWiseReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds31);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Dailymanualpunch")
            {
                DataTable dt36 = TelreVo.BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                ReportDataSource rsds35 = new ReportDataSource("MonthlyManualPunchDs", (dt36));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/MonthlyManualPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds35);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyManualrawData")
            {
                DataTable dt37 = TelreVo.BusinessObject.Select_DailyMachinePunch(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                DataSet DS37 = new DataSet();
                DS37.Tables.Add(dt37);
                ReportDataSource rsds36 = new ReportDataSource("DailyMachinePunchDs", (DS37.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/ReportDailyMachinePunch.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds36);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyMissPunch")
            {
                DataTable dt38 = TelreVo.BusinessObject.Select_DailyMissPunch(Session["rptfrdt"].ToString());
                DataSet DS38 = new DataSet();
                DS38.Tables.Add(dt38);
                ReportDataSource rsds37 = new ReportDataSource("DailyMissingPunchDs", (DS38.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/DailyMissingPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds37);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlymainperformencenewfile")
            {
                DataTable dt3e = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrintBravonia(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rsds3d = new ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", (dt3e));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/Select_MonthlySubPerformanceReport_BravoniaNN.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds3d);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlymainperformencenewfileSingle")
            {
                DataTable dt3e = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrintBravoniaSingle(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rsds3d = new ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", (dt3e));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/Select_MonthlySubPerformanceReport_BravoniaNNSingle.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds3d);
                ReportViewer1.LocalReport.Refresh();
            }
            // This block is followed by an else if, so "Monthlymainperformence" is checked only
            // when this name does not match. This block sets no Refresh.
            if (Session["ReportName"] == "Monthlymainattendence")
            {
                
                string s3;
                string s2;
                // Here "rptfrdt" is expected as yyyy-mm-dd and is rewritten to mm/dd/yyyy. For
                // example, "2024-03-15" gives "03" + "/" + "15" + "/" + "2024" = "03/15/2024".
                // Fewer than 10 characters throws.
                s3 = Session["rptfrdt"].ToString().Substring(5, 2) + "/" + Session["rptfrdt"].ToString().Substring(8, 2) + "/" + Session["rptfrdt"].ToString().Substring(0, 4);
                s2 = Session["rpttodt"].ToString().Substring(5, 2) + "/" + Session["rpttodt"].ToString().Substring(8, 2) + "/" + Session["rpttodt"].ToString().Substring(0, 4);

                DataTable dt = null;
                // The year filter spans the first four characters of "rptfrdt" and "rpttodt", so a
                // range that crosses into a new year keeps the rows of both years.
                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),"SELECT   me.EmpCode   AS PayCode,me.Empname, dept.Dept_name, ta.presentvalue,Ta.OTDuration as OverTime, ta.absentvalue,ta.leaveValue as Leave,Ta.SHIFTATTENDED AS Shift,ta.HoursWorked as Hours_Worked,Holiday_Value as Holiday, Wo_Value as WO,Right(CONVERT(VARCHAR(20),Ta.SHIFTSTARTTIME,100),7) AS [ShiftStartTime],  Ta.IN1 AS [InTime], Ta.OUT2 AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],BSalary,Ta.STATUS AS Status,  dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival],Ta.LATEARRIVAL as [Clatearrival], dbo.convertTime(Ta.OTDURATION) AS [OTDuration1],ta.otduration as [cotduration],Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival],Ta.EARLYARRIVAL  as [earlyarrival1],dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], ta.earlydeparture as [cearlydeparture],dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLunchHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],  ta.dateoffice  as PerformanceDate, Ta.LEAVECODE as Leave1 , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,dbo.convertTime(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME)) as BreakTime,dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, Ta.LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL ,ta.LEAVEVALUE as Cleave,ta.ABSENTVALUE as CAbsent,ta.presentvalue as Cpresent,(select count(*) from  Temp_EmpId) as TotalEmp , Day(dateoffice) as Days,isnull(Right(CONVERT(VARCHAR(5),Ta.IN1,108),7),'') AS [InTime1] , Ta.OUT2 AS OutTime1,Branch_Name ,c.CompanyNAme,c.address as CompanyAddress,convert(char(10),'" + SqlText(s3) + "',103) as temp1,convert(char(10),'" + SqlText(s2) + "',103) as temp2,left(DATENAME(dw,dateoffice),3)  as temp3,'t1' as temp4,'t1' as temp5,'t1' as temp6 FROM dbo.Tran_Attendance AS Ta , dbo.Mst_Employee AS me, dbo.Mst_Department DEPT,Temp_EmpId as e, Mst_Branch as  b,Mst_Company as c WHERE me.empid =ta.empid and  me.empid =e.empid and me.deptid =dept.deptid and  convert(datetime,convert(varchar,ta.dateoffice,101),101) between convert(datetime,'" + SqlText(s3) + "',101) and  convert(datetime,'" + SqlText(s2) + "',101)  And  me.Branchid=b.branchID And me.CompanyId=c.CompanyID  and  year(dateoffice) between " + SqlDigits(Session["rptfrdt"].ToString().Substring(0, 4)) + " and " + SqlDigits(Session["rpttodt"].ToString().Substring(0, 4))+" order By me.empid,ta.dateoffice  ");
                ReportDataSource rsds38 = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);

                ReportViewer1.LocalReport.ReportPath = "Thai_Report/MonthlyAttendanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds38);
            }
            else if (Session["ReportName"] == "Monthlymainperformence")
            {
                DataTable dt38 = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rsds38 = new ReportDataSource("MonthlyPerformanceReportDataSet", (dt38));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/MonthlyPerformanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds38);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdVerticalPerformance")
            {
                DataTable dt39 = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rsds39 = new ReportDataSource("MonthlyPerformanceReportDataSet", (dt39));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/VerticalMonthlyPerformanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds39);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlymainperformencenewfile")
            {
                DataTable dt3o = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrintBravonia(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rsds31 = new ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", (dt3o));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/Select_MonthlySubPerformanceReport_BravoniaNN.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds31);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlyform25")
            {
                DataTable dt40 = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rsds40 = new ReportDataSource("MonthlyPerformanceReportDataSet", (dt40));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/Form25.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds40);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlymainovertimesummary")
            {
                DataTable dt41 = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rsds41 = new ReportDataSource("MonthlyPerformanceReportDataSet", (dt41));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/MonthlyPerformanceotReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds41);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "E-StatffWorkingDurationreport")
            {
                DataTable dt42 = TelreVo.BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), "2");
                ReportDataSource rsds42 = new ReportDataSource("ReportSubMonthlyperformenceDataSet", (dt42));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/Report_exe_Staff_monthlyperformence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds42);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "W-StatffWorkingDurationreport")
            {
                DataTable dt43 = TelreVo.BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), "1");
                ReportDataSource rsds43 = new ReportDataSource("ReportSubMonthlyperformenceDataSet", (dt43));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/Report_exe_Staff_monthlyperformence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds43);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "monthlymainpresentreport")
            {
                DataTable dt44 = TelreVo.BusinessObject.Select_MonthlyPersentReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                // The table name is set to "ss" before binding. The report reads the data through
                // the "MonthlyPerformanceReportDataSet" source name given below.
                dt44.TableName = "ss";

                ReportDataSource rsds44 = new ReportDataSource("MonthlyPerformanceReportDataSet", (dt44));
               
               ReportViewer1.LocalReport.ReportPath = "Thai_Report/ReportMonthlyPresent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds44);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "monthlymainabsentreport")
            {
                DataTable dt45 = TelreVo.BusinessObject.Select_MonthlyAbsentReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                dt45.TableName = "ss";
                ReportDataSource rsds45 = new ReportDataSource("MonthlyPerformanceReportDataSet", (dt45));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/ReportMonthlyAbsent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds45);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Monthlymainearlydeparture")
            {
                DataTable dt46 = TelreVo.BusinessObject.Select_MonthlyEarlydeparture(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rsds46 = new ReportDataSource("ReportsubmonthlyearlydepartureDataSet", (dt46));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/Reportsubmonthlyearlydeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds46);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "monthlymainlatearrival")
            {
                DataTable dt47 = TelreVo.BusinessObject.Select_latearrival(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rsds47 = new ReportDataSource("ReportsubmonthlylatearrivalDataSet", (dt47));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/Reportsubmonthlylatearrival.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds47);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "OptEmpwiseinExcel")
            {
                String fr; String td;
                // Removing the slashes turns "25/12/2023" into "25122023". It is then compared as
                // text with style 112 (yyyymmdd) dates. Both bounds come from "rptfrdt".
                fr = Session["rptfrdt"].ToString().Replace("/", "");
                td = Session["rptfrdt"].ToString().Replace("/", "");
                DataTable dt39 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),"SELECT   convert(varchar,ta.dateoffice,103) as Date, me.EmpCode AS 'Employee Code',  me.EmpName AS 'Employee Name',dept_name as Department ,convert(char(3),Ta.SHIFTATTENDED) AS Shift,  Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime],dbo.convertTime(Ta.HOURSWORKED) AS Duration,dbo.convertTime(Ta.LATEARRIVAL) AS 'Late By', dbo.convertTime(Ta.EARLYDEPARTURE) as 'Early By',CASE WHEN ta.Status='P' THEN 'Present' ELSE 'Absent' END  as Status ,dbo.convertTime(Ta.OTDURATION) AS Overtime FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e  where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between '" + SqlText(fr) + "' and '" + SqlText(td) + "' ");
                // The sheet is sent only when rows exist. With no rows, the page renders with an
                // empty viewer instead.
                if (dt39.Rows.Count > 0)
                {

                    DataGrid gv = new DataGrid();
                    DataSet dsMovie = new DataSet();
                    gv.DataSource = dt39;
                    gv.DataBind();
                    string filename = "EmployeeLIst.xls";
                    System.IO.StringWriter tw = new System.IO.StringWriter();
                    HtmlTextWriter hw = new HtmlTextWriter(tw);
                    gv.RenderControl(hw);
                    Response.ContentType = "application/vnd.ms-excel";
                    Response.AppendHeader("Content-Disposition", "attachment; filename=" + filename);
                    this.EnableViewState = false;
                    Response.Write(tw.ToString());
                    // Response.End aborts the request here, so no later block runs after a
                    // download.
                    Response.End();
                }
            }
            if (Session["ReportName"] == "DailyEmpDateWiseSummary")
            {

                String fr; String td;

                fr = Session["rptfrdt"].ToString().Replace("/", "");
                td = Session["rptfrdt"].ToString().Replace("/", "");

                DataTable dt11 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),"SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime],   Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],   Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture],   dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],isnull(Ta.OTDURATION,0) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],    Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate,  me.companyId as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as BreakTime,  dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL,  ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED  FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e  where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between '" + SqlText(fr) + "' and '" + SqlText(td) + "' ");

                DataSet DS11 = new DataSet();
                DS11.Tables.Add(dt11);
                ReportDataSource rsds10 = new ReportDataSource("ReportDailyperfomenceDs1", (DS11.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/MonthlyDateWiseSummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds10);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "MonthlyOvertimeReport")
            {
                DataTable dt48 = TelreVo.BusinessObject.Select_monthlyovertimeReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rsds48 = new ReportDataSource("MonthlyOvertimeDataSet", (dt48));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/MonthlyOvertimeReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds48);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyMissPunch")
            {
                DataTable dt49 = TelreVo.BusinessObject.Select_MonthlyMissPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rsds49 = new ReportDataSource("MonthyMissPunchDs", (dt49));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/MonthyMissPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds49);
                ReportViewer1.LocalReport.Refresh();

            }
            if (Session["ReportName"] == "MonthlyManualPunch")
            {
                DataTable dt50 = TelreVo.BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rsds50 = new ReportDataSource("MonthlyManualPunchDs", (dt50));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/MonthlyManualPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds50);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyMachinePunch")
            {
                DataTable dt51 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),"Select ta.Tran_MachineRawPunchId,b.EmpName,b.CardNo,convert(varchar,ta.punchdatetime,103) as [PunchDate],convert(varchar(5),ta.punchdatetime,108)  as P_Day ,  ta.isManual,b.EmpCode as Paycode,ta.MachineNo  From Tran_MachineRawPunch ta ,Mst_Employee b where  b.empid in(select empid from Temp_EmpId) and  b.cardno=ta.cardno  and convert(datetime,convert(varchar,ta.punchdatetime,101),101)  between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)   and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)   Order By  ta.punchdatetime  ");
                ReportDataSource rsds51 = new ReportDataSource("MonthlyMachinePunchDs", (dt51));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/MonthlyMachinePunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds51);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Select_LeaveDetail")
            {
                DataTable dt52 = TelreVo.BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                ReportDataSource rsds52 = new ReportDataSource("Select_LeaveDetailReportDataSet", (dt52));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/Select_LeaveDetailReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds52);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdMonthlyLeaveDetails")
            {
                DataTable dt55 = TelreVo.BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rsds55 = new ReportDataSource("Select_LeaveDetailReportDataSet", (dt55));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/Monthly_LeaveDetailReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds55);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "YearlyAbsent")
            {
                DataTable dt53 = TelreVo.BusinessObject.Select_YearlyAbsentReport(Session["Year"].ToString());
                ReportDataSource rsds53 = new ReportDataSource("YearlyAbsentDataSet", (dt53));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/YearlyAbsentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds53);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Select_YearlyLeaveBal")
            {
                // "Year" must parse as an Int32, or Convert.ToInt32 throws FormatException.
                DataTable dt54 = TelreVo.BusinessObject.Select_YearlyLeaveBal(Convert.ToInt32(Session["Year"].ToString()));
                ReportDataSource rsds54 = new ReportDataSource("YearlyLeave_BalReportDataSet", (dt54));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/YearlyLeave_BalReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds54);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "YearlyPresent")
            {
                DataTable dt56 = TelreVo.BusinessObject.Select_YearlyPresentReport(Session["Year"].ToString());
                ReportDataSource rsds56 = new ReportDataSource("YearlyPresentDataSet", (dt56));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/YearlyPresentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds56);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyStatement")
            {
                DataTable dt57 = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rsds57 = new ReportDataSource("SalaryReportDataSet", (dt57));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/SalaryReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds57);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdEsi")
            {
                // For the salary reports, "rptfrdt" and "rpttodt" hold integers, not dates. Any
                // other text throws FormatException.
                DataTable dt58 = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rsds58 = new ReportDataSource("SalaryMonthlyStatementDataSet", (dt58));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/ESIReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds58);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Overtime")
            {
                DataTable dt59 = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rsds59 = new ReportDataSource("SalaryMonthlyStatementDataSet", (dt59));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/OtSalaryReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds59);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdPfStatement")
            {
                DataTable dt60 = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rsds60 = new ReportDataSource("SalaryMonthlyStatementDataSet", (dt60));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/PfStatementReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds60);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdMonthlyStatement")
            {
                DataTable dt61 = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rsds61 = new ReportDataSource("MonthlySalaryStatementsDataSet", (dt61));
                ReportViewer1.LocalReport.ReportPath = "SalaryReports/MonthlySalaryStatements.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds61);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdMonthlyStatement1")
            {
                DataTable dt61 = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rsds61 = new ReportDataSource("MonthlySalaryStatementsDataSet", (dt61));
                ReportViewer1.LocalReport.ReportPath = "SalaryReports/MonthlySalaryStatements1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds61);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "Rdpayslip")
            {
                DataTable dt62 = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rsds62 = new ReportDataSource("MonthlySalaryStatementsDataSet", (dt62));
                ReportViewer1.LocalReport.ReportPath = "SalaryReports/Monthly_PaySlip.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds62);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdpayslipV")
            {
                DataTable dt63 = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rsds63 = new ReportDataSource("MonthlySalaryStatementsDataSet", (dt63));
                ReportViewer1.LocalReport.ReportPath = "SalaryReports/Monthly_PaySlipV.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds63);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RDTdsDetailsReport")
            {
                DataTable dt64 = TelreVo.BusinessObject.Select_TDSReport_Print(Convert.ToInt32(Session["FYear"].ToString()), Convert.ToInt32(Session["TYear"].ToString()));
                ReportDataSource rsds64 = new ReportDataSource("TdsDetailsReportDataSet", (dt64));
                ReportViewer1.LocalReport.ReportPath = "SalaryReports/TdsDetailsReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds64);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "OptLeaveTran")
            {
                string query;
                // Style 103 text (dd/mm/yyyy) is turned back into a date on both sides, so BETWEEN
                // compares dates. The year filter spans "year" (the from-year) to the year of
                // "rpttodt".
                query = "Select Convert(char(10),T.dateOffice,103) as DateOffice, E.Empcode as DeptId,E.EmpName,D.Dept_Name,L.LTypeCode + ' / '+ CONVERT(varchar(10), t.LeaveValue) as LTypeCode ,l.LTypeName,    C.CompanyName,B.Branch_Name   from Tran_Attendance T,Mst_Employee E,Mst_LeaveType L,Mst_Department D,Mst_Company C,Mst_Branch B,Temp_EmpId T1    WHere T.EmpId=E.EmpId and T.LeaveCode=l.LTypeCode   ANd E.DeptId=D.DeptId and    C.companyId=E.CompanyId and b.BranchId=E.BranchId  and T.EmpId=T1.EmpId      and year(t.dateoffice) between " + SqlDigits(Session["year"].ToString()) + " and " + SqlDigits(Session["rpttodt"].ToString().Substring(6, 4)) + "   and convert(datetime,Convert(char(10),T.dateOffice,103),103)  Between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',103) and  convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',103)  ";
                DataTable dt64 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),query);
                ReportDataSource rsds64 = new ReportDataSource("Monthly_Leave_TransactionDataSet", (dt64));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/Monthly_Leave_Transaction.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds64);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "YearlyLeaveBalance")
            {
                string query; string s3;
                // The year is the first four characters of "rptfrdt", so the value must start with
                // yyyy. SqlDigits keeps it numeric because it is used unquoted three times.
                s3 = SqlDigits(Session["rptfrdt"].ToString().Substring(0, 4));
                // Balance repeats the consumed-leave subquery and subtracts it from Opening. For
                // example, Opening 12 with 5 days of leave taken gives a Balance of 7. Rows with
                // an empty leave type code are excluded.
                query = "Select Distinct  Emp.EmpCode ,emp.CardNo,emp.EmpName  ,m.Opening,(select isnull(sum(LeaveValue),0) as TotalConsume from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=" + s3 + ") as Consume,m.Opening-(select isnull(sum(LeaveValue),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=" + s3 + ") as Balance, m.LTypeCode as Leave ,b.Branch_Name,c.CompanyName,d.Dept_Name ,desig.Desig_Name, 'temp1' as temp1,'Temp2' as temp2 ,'Temp3' as temp3,'temp4' as temp4 from  Mst_LeaveOpening m  ,Mst_Employee Emp,Mst_Branch b,Mst_company c, Mst_Department d ,Mst_Designation desig, temp_empid tt  where  YearNo=" + s3 + "  ANd m.LTypeCode<>'' and  Emp.BranchId=b.BranchId and emp.companyid=c.companyid and emp.DeptId=d.DeptId  and emp.DesigId=desig.desigid  And m.empid=emp.EmpId   and m.empid=tt.empid ";
                DataTable dt65 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),query);
                ReportDataSource rsds65 = new ReportDataSource("YearlyLeaveBalanceReportDataSet", (dt65));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/YearlyLeaveBalanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds65);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "DailyRdPerformancewithLeave")
            {
                DataTable dt66 = TelreVo.BusinessObject.MonthlyPerformanceWithLeaveReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rsds66 = new ReportDataSource("MonthlyPerformanceLeaveReportDataSet", (dt66));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/DailyPerformanceLeaveReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds66);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "MonthlyBreakwisePerformance")
            {
                // This runs a stored procedure by name with two quoted date arguments. The daily
                // version below passes "rptfrdt" for both arguments.
                DataTable dt6u = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString()," Select_BreakReport_Print   '" + SqlText(Session["rptfrdt"].ToString()) + "','" + SqlText(Session["rpttodt"].ToString()) + "'");
                DataSet DS6u = new DataSet();
                DS6u.Tables.Add(dt6u);
                ReportDataSource rsds6u = new ReportDataSource("BreaksReportDataSet", (DS6u.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/BreaksReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds6u);
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "BreakwisePerformance")
            {
                DataTable dt6u = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString()," Select_BreakReport_Print   '" + SqlText(Session["rptfrdt"].ToString()) + "','" + SqlText(Session["rptfrdt"].ToString()) + "'");
                DataSet DS6u = new DataSet();
                DS6u.Tables.Add(dt6u);
                ReportDataSource rsds6u = new ReportDataSource("BreaksReportDataSet", (DS6u.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/DailyBreaksReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds6u);
                ReportViewer1.LocalReport.Refresh();
            }

            if (Session["ReportName"] == "rdDistance")
            {
                DataTable dt39 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),"select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112)='" + SqlText(Session["rptfrdt"].ToString()) + "'  order by G.cardno");
                DataSet DS39 = new DataSet();
                DS39.Tables.Add(dt39);
                ReportDataSource rsds39 = new ReportDataSource("GpsDataSet", (DS39.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/GPSRouting.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds39);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdWorkinghrs")
            {
                DataTable dt39 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),"select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112)='" + SqlText(Session["rptfrdt"].ToString()) + "'  order by G.cardno");
                DataSet DS39 = new DataSet();
                DS39.Tables.Add(dt39);
                ReportDataSource rsds39 = new ReportDataSource("GpsDataSet", (DS39.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Thai_Report/GPSDurationReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds39);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdOtherReport")
            {
                // Only punches with a stored image are listed, because this report shows photos.
                DataTable dt39 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),"select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName , convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2,'t3' as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID  And ImageData is not null  And Convert(char(10),Punchdatetime,112)='" + SqlText(Session["rptfrdt"].ToString()) + "'  order by G.cardno");
                DataSet DS39 = new DataSet();
                DS39.Tables.Add(dt39);
                ReportDataSource rsds39 = new ReportDataSource("GpsPhotoReportDataSet", (DS39.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GpsPhotoReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds39);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "rdmonthlyDistance")
            {
                string query;
                // Unlike the daily GPS reports, this query has no Temp_empid join, so it is not
                // limited to the employees chosen earlier.
                query = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112) between  '" + SqlText(Session["rptfrdt"].ToString()) + "'  and '" + SqlText(Session["rpttodt"].ToString()) + "'  order by Punchdatetime1,G.cardno";
                DataTable dt39 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),query);
                DataSet DS39 = new DataSet();
                DS39.Tables.Add(dt39);
                ReportDataSource rsds39 = new ReportDataSource("GpsDataSet", (DS39.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSRoutingmonthly.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds39);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }
            if (Session["ReportName"] == "RdmonthlyWorkinghrs")
            {
                string query;
                query = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And convert(datetime,Convert(char(10),Punchdatetime1,101),101) between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101) and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)  order by Punchdatetime1,G.cardno";
                DataTable dt39 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),query);
                DataSet DS39 = new DataSet();
                DS39.Tables.Add(dt39);
                ReportDataSource rsds39 = new ReportDataSource("GpsDataSet", (DS39.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSDurationMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds39);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }


            if (Session["ReportName"] == "RdmonthlyOtherReport")
            {
                string query;
                query = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2,'t3' as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID  And ImageData is not null  And convert(datetime,Convert(char(10),Punchdatetime,101),101) between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101) and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)  order by Punchdatetime,G.cardno";
                DataTable dt39 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),query);
                DataSet DS39 = new DataSet();
                DS39.Tables.Add(dt39);
                ReportDataSource rsds39 = new ReportDataSource("GpsPhotoReportDataSet", (DS39.Tables[0]));
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GpsPhotoMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rsds39);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }
        }

    }
    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        // Leaves the viewer without changing the session selection.
        Response.Redirect("welcome.aspx");
    }
    
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        // Goes back to the page the picker stored in "pagename". A missing entry throws.
        Response.Redirect(Session["pagename"].ToString());
    }

    protected void Button1_Click(object sender, EventArgs e)
    { }

    // Escapes a value that is placed inside a quoted SQL literal.
    private static string SqlText(string value)
    {
        // Doubles each single quote so the value stays one SQL string literal. For example, O'Neil
        // becomes O''Neil. A null value throws.
        return value.Replace("'", "''");
    }

    // Keeps only digits, commas and slashes of a value placed unquoted in SQL.
    private static string SqlDigits(string value)
    {
        // Anything other than digits, commas and slashes is dropped. For example, "1, 2;x" becomes
        // "1,2". An empty or fully stripped input returns an empty string, which callers replace
        // with "0" where they need a value.
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        foreach (char c in value)
        {
            if ((c >= '0' && c <= '9') || c == ',' || c == '/')
            {
                sb.Append(c);
            }
        }
        return sb.ToString();
    }
}
