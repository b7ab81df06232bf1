using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Reporting.WebForms;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Web.Configuration;

public class ReportViewer : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.Button cmdsave;
    protected System.Web.UI.WebControls.Button cmdcancel;
    protected Microsoft.Reporting.WebForms.ReportViewer ReportViewer1;
    protected System.Web.UI.HtmlControls.HtmlIframe frmPrint;
    protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
    protected System.Web.UI.HtmlControls.HtmlGenericControl ReportViewer12;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }




    string comp_name, comp_address, comp_phone;

    protected void Page_Load(object sender, EventArgs e)
    {
         Title="Report->:Report Viewer";    
     Response.Cache.SetCacheability(HttpCacheability.NoCache);
    if (!IsPostBack)
    {
        if (Database.menutype == "H")
        {
            ReportViewer12.Attributes.Add("class", "container-fluid");
        }
        else
        {
            ReportViewer12.Attributes.Add("class", "container");
        }
        if (Session["uid"] == null)
        {
            Response.Redirect("Default.aspx");
            return;
        }

        if (Session["ReportName"] == "Department")
        {
            DataTable dtempbattereport = TelreVo.BusinessObject.SelectMst_DepartmentPrint();

            DataSet dempbattereport = new DataSet();

            dempbattereport.Tables.Add(dtempbattereport);

            ReportDataSource rdEmployeeReport = new ReportDataSource("DepartmentReport", dempbattereport.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/DepartmentReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdEmployeeReport);
            ReportViewer1.Visible = true;
            ReportViewer1.LocalReport.Refresh();
            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "Desgnation")
        {
            DataTable dtempbattereport = TelreVo.BusinessObject.SelectMst_DesignationPrint();

            DataSet dempbattereport = new DataSet();

            dempbattereport.Tables.Add(dtempbattereport);

            ReportDataSource rdEmployeeReport = new ReportDataSource("DesigReport", dempbattereport.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/DesigReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdEmployeeReport);
            ReportViewer1.LocalReport.Refresh();
            Session["ReportName"] = "";

        }

        

        if (Session["ReportName"] == "Branch")
        {
            string branchids = Session["Branch_per"].ToString();

            if (branchids.Length <= 0)
            {
                branchids = "0";
            }


            

            DataTable dtempbattereport = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString()," SELECT [Branch_Name],[Address],[PhoneNo],[EmailId]  FROM dbo.Mst_Branch where BranchId in("+branchids+") Order by [Branch_Name]  ");

            DataSet dempbattereport = new DataSet();

            dempbattereport.Tables.Add(dtempbattereport);

            ReportDataSource rdEmployeeReport = new ReportDataSource("DataSetBranch", dempbattereport.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/ReportBranch.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdEmployeeReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "Grade")
        {
            DataTable dtempbattereport = TelreVo.BusinessObject.SelectMst_GradePrint();

            DataSet dempbattereport = new DataSet();

            dempbattereport.Tables.Add(dtempbattereport);

            ReportDataSource rdEmployeeReport = new ReportDataSource("DataSetGrade", dempbattereport.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/ReportGrade.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdEmployeeReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "EmploymentType")
        {
            DataTable dtempbattereport = TelreVo.BusinessObject.SelectMst_EmploymentTypePrint();

            DataSet dempbattereport = new DataSet();

            dempbattereport.Tables.Add(dtempbattereport);

            ReportDataSource rdEmployeeReport = new ReportDataSource("DataSetEmploymentType", dempbattereport.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/ReportEmploymentType.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdEmployeeReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "ShiftDetail")
        {
            DataTable dtempbattereport = TelreVo.BusinessObject.SelectMst_ShiftPrint();

            DataSet dempbattereport = new DataSet();

            dempbattereport.Tables.Add(dtempbattereport);

            ReportDataSource rdEmployeeReport = new ReportDataSource("DataSetShiftDetails", dempbattereport.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/ReportShiftDetails.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdEmployeeReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "Company")
        {
            string comids;
            comids = "";
            if (Session["Company_per"].ToString().Length > 0)
            {
                comids = Session["Company_per"].ToString();
            }
            else
            {
                comids = "0";
            }

            DataTable dtempbattereport = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),                     " SELECT [CompanyName],[Description],[Address],[PhoneNo] ,[Vat_No],[Pf_No],[Tan_No],[Reg_No],[Esi_No],[Pan_No]  FROM dbo.Mst_Company  Where Companyid in(" + comids + ")  Order by [CompanyName] ");

            DataSet dempbattereport = new DataSet();

            dempbattereport.Tables.Add(dtempbattereport);

            ReportDataSource rdEmployeeReport = new ReportDataSource("CompanyReportDataset", dempbattereport.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/CompanyReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdEmployeeReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }


        if (Session["ReportName"] == "Holiday")
        {
            DataTable dtempbattereport = TelreVo.BusinessObject.SelectMst_HolidayPrint();
            

            DataSet dempbattereport = new DataSet();

            dempbattereport.Tables.Add(dtempbattereport);

            ReportDataSource rdEmployeeReport = new ReportDataSource("DataSetHoliDays", dempbattereport.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/ReportHoliDays.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdEmployeeReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "LeaveType")
        {
            DataTable dtempbattereport = TelreVo.BusinessObject.SelectMst_LeaveTypePrint();

            DataSet dempbattereport = new DataSet();

            dempbattereport.Tables.Add(dtempbattereport);

            ReportDataSource rdEmployeeReport = new ReportDataSource("DataSetLeaveType", dempbattereport.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/ReportLeaveType.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdEmployeeReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }


        if (Session["ReportName"] == "Employee")
        {
            string branchids = "";
            if (Session["Branch_per"] != null)
            {
                branchids = Session["Branch_per"].ToString();

                if (branchids.Length == 0)
                {
                    branchids = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
            }

            DataTable dtempbattereport = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "   select a.PhoneNo as ShiftName ,empname,FatherName,EmpCode,CardNo,convert(char(10),DateofJoin,103) as DateofJoin,   convert(char(10),ShiftStartDate,103) as ShiftStartDate,  b.CompanyName,c.Dept_Name,d.Desig_Name,e.Branch_Name,f.OfficeTimePolicyName,  g.ShiftName,a.ShiftType,g.FirstOffDay,g.SecondOffDayType,g.SecondOffDay,g.SecondWeekOffDays  From dbo.mst_employee a,dbo.Mst_Company b,dbo.Mst_Department C,dbo.Mst_Designation d,dbo.Mst_Branch e,   dbo.Mst_EmpOfficeTime f,dbo.Mst_Shift g  where a.CompanyId=b.CompanyId and a.DeptId =c.DeptId and a.DesigId=d.DesigId  and a.branchid=e.BranchId and a.OTimePoliceId =f.OTimePoliceId and a.shiftid=g.ShiftId and a.branchid in(" + branchids + ") order by EmpCode   ");

            DataSet dempbattereport = new DataSet();

            dempbattereport.Tables.Add(dtempbattereport);

            ReportDataSource rdEmployeeReport = new ReportDataSource("DataSetEmployeeReport", dempbattereport.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/ReportEmployee.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdEmployeeReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "Emptimepolicy")
        {
            DataTable dtempbattereport = TelreVo.BusinessObject.Selectmst_employeeTimePolicyPrint();

            DataSet dempbattereport = new DataSet();

            dempbattereport.Tables.Add(dtempbattereport);

            ReportDataSource rdEmployeeReport = new ReportDataSource("DataSetOfficeTomePolicy", dempbattereport.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/ReporOfficeTimePolicy.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdEmployeeReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }


        if (Session["ReportName"] == "Dailyperfomence")
        {
            string sql = "SELECT  me.EmpCode AS PayCode, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(NVARCHAR(5),Ta.SHIFTSTARTTIME,108),7) AS [ShiftStartTime], Right(CONVERT(NVARCHAR(5),Ta.IN1,108),7) AS [InTime],Right(CONVERT(NVARCHAR(7), Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],Ta.STATUS AS Status,  dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture],dbo.convertTime(Ta.OTDURATION) AS [OTDuration],   me.Dept_Names as Department, convert(Nvarchar,ta.dateoffice,103)   as PerformanceDate,me.CompanyNames as BreakTime,   me.Branch_Names as LUNCHEARLYDEPARTURE,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,  ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE FROM dbo.Tran_Attendance AS Ta ,  dbo.Mst_Employee AS me, Temp_EmpId e where  me.EmpId = Ta.EmpId  and Ta.EmpId = e.EmpId  and cast(ta.dateoffice as Date)=@FromDate";

            DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), sql, new SqlParameter("@FromDate", Session["rptfrdt"].ToString().Trim()));

            DataSet dDSDailyperfomence = new DataSet();

            dDSDailyperfomence.Tables.Add(dt);

            ReportDataSource rdDailyperfomenceReport = new ReportDataSource("ReportDailyperfomenceDs1", dDSDailyperfomence.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/ReportDailyperfomence.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdDailyperfomenceReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }


        if (Session["ReportName"] == "DailyAttendence")
        {
            DataTable dt = TelreVo.BusinessObject.Select_DailyAttendenceReportPrint(Session["rptfrdt"].ToString());
            
            DataSet dDSDailyAttendence = new DataSet();

            dDSDailyAttendence.Tables.Add(dt);

            ReportDataSource rdDailyAttendenceReport = new ReportDataSource("DataSetDailyAttendence", dDSDailyAttendence.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/ReportDailyAttendence.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdDailyAttendenceReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "NytShiftReportWithDate")
        {
            string sql = "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,convert(char(10),IN1,103)as Datein,convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,103)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(varchar(10),t.dateoffice,103)=@FromDate order by e.empcode,e.cardno   ";

            DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), sql, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));

            DataSet dDSDailyNytperfomence = new DataSet();

            dDSDailyNytperfomence.Tables.Add(dt);

            ReportDataSource rdDailyNytperfomenceReport = new ReportDataSource("DailyNytReportDataSet", dDSDailyNytperfomence.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/DailyNytReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdDailyNytperfomenceReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "MNytShiftReportWithDate")
        {
            string sql = "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,  convert(char(10),IN1,120)as Datein,convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,120)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,@FromDate,101)  And  convert(datetime,@ToDate,101) order by e.empcode,e.cardno   ";

            DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), sql, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

            DataSet dDSDailyNytperfomence = new DataSet();

            dDSDailyNytperfomence.Tables.Add(dt);

            ReportDataSource rdDailyNytperfomenceReport = new ReportDataSource("DailyNytReportDataSet", dDSDailyNytperfomence.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/MonthlyNytReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdDailyNytperfomenceReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "MNytShiftReportWithDate1")
        {
            string sql = "select  Distinct ROW_NUMBER() Over (Order by empcode) As [S.N.],e.empcode  'Emp ID',e.Empname as ' First Name' ,'' as 'Middle Name' ,'' as 'Last Name', convert(char(10),IN1,120) as 'Date Of Month',convert(char(5),IN1,108)as 'Arrival Time',convert(char(5),OUT2,108) as 'Departure Time',  dbo.convertTime(t.HOURSWORKED) AS 'Total working Hrs in a day' from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,@FromDate,101)  And  convert(datetime,@ToDate,101) order by e.empcode   ";

            DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), sql, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

            DataSet dsT = new DataSet();

            dsT.Tables.Add(dt);

            DataGrid dgGrid = new DataGrid();
            dgGrid.DataSource = dt;
            dgGrid.DataBind();

            string str = String.Concat("BooksList-", DateTime.Now.Date, ".xls");



            str = str.Replace("/", "");

            this.Response.ClearContent();
            this.Response.Buffer = true;
            this.Response.AddHeader("content-disposition", "attachment; filename=" + str + "");
            this.Response.ContentType = "application/vnd.ms-excel";
            this.EnableViewState = false;
            System.IO.StringWriter tw = new System.IO.StringWriter();
            System.Web.UI.HtmlTextWriter hw = new System.Web.UI.HtmlTextWriter(tw);
            dgGrid.HeaderStyle.Font.Bold = true;
            dgGrid.RenderControl(hw);
            this.Response.Write("<style> TABLE { border:dotted 1px #999; } TD { border:dotted 1px #D5D5D5; text-align:center } </style>");
            this.Response.Write(tw.ToString());
            Session["ReportName"] = "";
            this.Response.End();
            dgGrid = null;

            Session["ReportName"] = "";

        }


        if (Session["ReportName"] == "DailyPresent")
        {
            DataTable dt = TelreVo.BusinessObject.Select_DailyAbsetismReportPrint1(Session["rptfrdt"].ToString());

            DataSet dDSDailyAttendence = new DataSet();

            dDSDailyAttendence.Tables.Add(dt);

            ReportDataSource rdDailyAttendenceReport = new ReportDataSource("DataSetDailyPresent", dDSDailyAttendence.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/ReportDailyPresent.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdDailyAttendenceReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "dailyAbsent")
        {
            DataTable dt = TelreVo.BusinessObject.Select_DailyAbsetismReportPrint(Session["rptfrdt"].ToString());

            DataSet dDSDailyAttendence = new DataSet();

            dDSDailyAttendence.Tables.Add(dt);

            ReportDataSource rdDailyAttendenceReport = new ReportDataSource("DailyAbsentReportDataSet", dDSDailyAttendence.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/DailyAbsentReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdDailyAttendenceReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "DailyPunhingreport")
        {
            DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(), "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime], Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks], Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay], Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate, Ta.LEAVECODE as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as CompanyName,dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as Branch_Name, Ta.LUNCHLATEARRIVAL,ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED,des.Desig_name,Right(CONVERT(VARCHAR(5),Ta.punch1,108),7)    as temp1,Right(CONVERT(VARCHAR(5),Ta.punch2,108),7)    as temp2,Right(CONVERT(VARCHAR(5),Ta.punch3,108),7)    as temp3,Right(CONVERT(VARCHAR(5),Ta.punch4,108),7)    as temp4,Right(CONVERT(VARCHAR(5),Ta.Punch5,108),7) as punch5,Right(CONVERT(VARCHAR(5),Ta.Punch6,108),7) as punch6,Right(CONVERT(VARCHAR(5),Ta.Punch7,108),7) as punch7,Right(CONVERT(VARCHAR(5),Ta.Punch8,108),7) as punch8,Right(CONVERT(VARCHAR(5),Ta.Punch9,108),7) as punch9,Right(CONVERT(VARCHAR(5),Ta.Punch10,108),7) as punch10,Right(CONVERT(VARCHAR(5),Ta.Punch11,108),7) as punch11,Right(CONVERT(VARCHAR(5),Ta.Punch12,108),7) as punch12,Right(CONVERT(VARCHAR(5),Ta.Punch13,108),7) as punch13,Right(CONVERT(VARCHAR(5),Ta.Punch14,108),7) as punch14,Right(CONVERT(VARCHAR(5),Ta.Punch15,108),7) as punch15,Right(CONVERT(VARCHAR(5),Ta.Punch16,108),7) as punch16,Right(CONVERT(VARCHAR(5),Ta.Punch17,108),7) as punch17,Right(CONVERT(VARCHAR(5),Ta.Punch18,108),7) as punch18 FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,dbo.Mst_Designation des,dbo.Temp_EmpId e where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId and des.desigid=me.desigid and convert(varchar(10),ta.dateoffice,101)=@FromDate", new SqlParameter("@FromDate", Session["rptfrdt"].ToString().Trim()));

            DataSet dDSDailyAttendence = new DataSet();

            dDSDailyAttendence.Tables.Add(dt);

            ReportDataSource rdDailyAttendenceReport = new ReportDataSource("AllinOutDataSet2", dDSDailyAttendence.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/AllInoutReportNew.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdDailyAttendenceReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "RdMonthlyInOutwithBreak")
        {
            string s1;
            s1 = Session["rptfrdt"].ToString().Substring(6, 4);


            string sdate2;
            sdate2 = Session["rptfrdt"].ToString().Substring(3,2 ) + "/" +Session["rptfrdt"].ToString().Substring(0, 2)  +  "/" + Session["rptfrdt"].ToString().Substring(6, 4) + "";

            string sdate4;
            sdate4 = Session["rpttodt"].ToString().Substring(3, 2) + "/" + Session["rpttodt"].ToString().Substring(0, 2) + "/" + Session["rpttodt"].ToString().Substring(6, 4) + "";

            string sql3;
            sql3 = "SELECT   convert(char(10), DateOFFICE,103) as  PerformanceDate,  me.EmpCode AS PayCode, me.CardNo, dept_names as Department , me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,me.CompanyNames as CompanyName,me.Branch_Names as Branch_Name, ISNULL(convert(char(5),ta.Punch1,108) ,'00:00' ) as temp1,  ISNULL(convert(char(5),ta.Punch2,108),'00:00')  as temp2,ISNULL(convert(char(5),ta.Punch3,108),'00:00')      as temp3, ISNULL(convert(char(5),ta.Punch4,108),'00:00')   as temp4,ISNULL(convert(char(5),ta.Punch5,108),'00:00')  as punch5, ISNULL(convert(char(5),ta.Punch6,108),'00:00')   as punch6, ISNULL(convert(char(5),ta.Punch7,108),'00:00')   as punch7, ISNULL(convert(char(5),ta.Punch8,108),'00:00')  as punch8, ISNULL( convert(char(5),ta.Punch9,108),'00:00')   as punch9,ISNULL( convert(char(5),ta.Punch10,108),'00:00')   as punch10, ISNULL( convert(char(5),ta.Punch11,108),'00:00')   as punch11,ISNULL(convert(char(5),ta.Punch12,108),'00:00')  as punch12,ISNULL(convert(char(5),ta.Punch13,108),'00:00')  as punch13,ISNULL(convert(char(5),ta.Punch14,108),'00:00')  as punch14,ISNULL(convert(char(5),ta.Punch15,108) ,'00:00')  as punch15,ISNULL(convert(char(5),ta.Punch16,108),'00:00')  as punch16,ISNULL( convert(char(5),ta.Punch17,108),'00:00')  as punch17,ISNULL(convert(char(5),ta.Punch18,108) ,'00:00') as punch18 , CASE WHEN len(dbo.convertTime(OTDuration)) > 1 THEN dbo.convertTime(ta.OTDuration) ELSE '00:00' END   AS [OTDuration],IN1MANNUAL as TOTALLOSSHRS ,dbo.convertTime(ta.HOURSWORKED) as HoursWorks,status " +
 " FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me,   dbo.Mst_Designation des,dbo.Temp_EmpId e where  me.EmpId = Ta.EmpId and Ta.EmpId = e.EmpId and des.desigid=me.desigid and  year(ta.dateoffice) between @FromYear and @ToYear and  convert(datetime,convert(varchar(10),ta.dateoffice,101),101) between convert(datetime,@FromDate,101)  and convert(datetime,@ToDate,101) order by  dateoffice";

            DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(),sql3, new SqlParameter("@FromYear", Convert.ToInt32(s1)), new SqlParameter("@ToYear", Convert.ToInt32(Session["rpttodt"].ToString().Substring(6, 4))), new SqlParameter("@FromDate", Session["rptfrdt"].ToString().Trim()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

            DataSet dDSDailyAttendence = new DataSet();

            dDSDailyAttendence.Tables.Add(dt);

            ReportDataSource rdDailyAttendenceReport = new ReportDataSource("AllinOutDataSet2", dDSDailyAttendence.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/AllInout_WithBreak.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdDailyAttendenceReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "MonthlyPunhingreport")
        {
            string s1;
            s1 = Session["rptfrdt"].ToString().Substring(6,4);


            string sdate1;
            sdate1 = Session["rptfrdt"].ToString().Substring(3, 2) + "/" + Session["rptfrdt"].ToString().Substring(0, 2) + "/" + Session["rptfrdt"].ToString().Substring(6, 4) + "";

            string sdate2;
            sdate2 = Session["rpttodt"].ToString().Substring(3, 2) + "/" + Session["rpttodt"].ToString().Substring(0, 2) + "/" + Session["rpttodt"].ToString().Substring(6, 4) + "";

            string str1 = "SELECT     me.EmpCode AS PayCode, me.CardNo, dept_names as Department , me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,me.CompanyNames as CompanyName,me.Branch_Names as Branch_Name, Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks] , Ta.STATUS AS Status, me.Dept_Names as Department,convert(varchar,ta.dateoffice,103) as PerformanceDate, ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOURSWORKED,me.Desig_Names,Right(CONVERT(VARCHAR(5),Ta.punch1,108),7)    as temp1,Right(CONVERT(VARCHAR(5),Ta.punch2,108),7)    as temp2,Right(CONVERT(VARCHAR(5),Ta.punch3,108),7)    as temp3,Right(CONVERT(VARCHAR(5),Ta.punch4,108),7)    as temp4,Right(CONVERT(VARCHAR(5),Ta.Punch5,108),7) as punch5,Right(CONVERT(VARCHAR(5),Ta.Punch6,108),7) as punch6,Right(CONVERT(VARCHAR(5),Ta.Punch7,108),7) as punch7,Right(CONVERT(VARCHAR(5),Ta.Punch8,108),7) as punch8,Right(CONVERT(VARCHAR(5),Ta.Punch9,108),7) as punch9,Right(CONVERT(VARCHAR(5),Ta.Punch10,108),7) as punch10,Right(CONVERT(VARCHAR(5),Ta.Punch11, 108),7) as punch11,Right(CONVERT(VARCHAR(5),Ta.Punch12,108),7) as punch12,Right(CONVERT(VARCHAR(5),Ta.Punch13,108),7) as punch13,Right(CONVERT(VARCHAR(5),Ta.Punch14,108),7)  as punch14,Right(CONVERT(VARCHAR(5),Ta.Punch15,108),7) as punch15,Right(CONVERT(VARCHAR(5),Ta.Punch16,108),7) as punch16,Right(CONVERT(VARCHAR(5),  Ta.Punch17,108),7) as punch17,Right(CONVERT(VARCHAR(5),Ta.Punch18,108),7) as punch18   FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me,   dbo.Mst_Designation des,dbo.Temp_EmpId e where  me.EmpId = Ta.EmpId and Ta.EmpId = e.EmpId and des.desigid=me.desigid and  year(ta.dateoffice) between @FromYear and @ToYear and  convert(datetime,convert(varchar(10),ta.dateoffice,101),101) between convert(datetime,@FromDate,101)  and convert(datetime,@ToDate,101) order by  dateoffice";
            DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(),str1, new SqlParameter("@FromYear", Convert.ToInt32(s1)), new SqlParameter("@ToYear", Convert.ToInt32(Session["rpttodt"].ToString().Substring(6, 4))), new SqlParameter("@FromDate", Session["rptfrdt"].ToString().Trim()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

            DataSet dDSDailyAttendence = new DataSet();

            dDSDailyAttendence.Tables.Add(dt);

            ReportDataSource rdDailyAttendenceReport = new ReportDataSource("AllinOutDataSet2", dDSDailyAttendence.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/AllInoutReportNewMonthly.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdDailyAttendenceReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "Accessreportwithlocation")
        {
            string str1 = "select  t.MachineNo,Branch_name as Location,Empcode,empname as EmployeeName,convert(char(10),punchdatetime,103) as 'Visit-Date',convert(char(5),punchdatetime,108) as 'Visit-Time' from  tran_machinerawpunch t , mst_employee e, mst_machineType1 m ,mst_branch B where t.cardno=e.cardno and e.branchid=B.branchid    And  m.machineno=t.machineno and  convert(datetime,convert(varchar(10),punchdatetime,101),101)  Between  convert(datetime,@FromDate,101) And   convert(datetime,@ToDate,101) Order by Empcode , punchdatetime";

            DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(), str1, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

            DataSet dDSDailyAttendence = new DataSet();

            dDSDailyAttendence.Tables.Add(dt);

            ReportDataSource rdDailyAttendenceReport = new ReportDataSource("DailypunchingDataSet", dDSDailyAttendence.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/AccessReportwithlocation.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdDailyAttendenceReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }


        if (Session["ReportName"] == "DailyOverTime")
        {
            DataTable dt = TelreVo.BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());

            DataSet dDSDailyOt_Time = new DataSet();

            dDSDailyOt_Time.Tables.Add(dt);

            ReportDataSource rdDailyOt_TimeReport = new ReportDataSource("DataSetDaily_ot_Time", dDSDailyOt_Time.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/ReportDaily_ot_Time.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdDailyOt_TimeReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "Dailyovertimesummay")
        {
            DataTable dt = TelreVo.BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());

            DataSet dDsDailyOT = new DataSet();

            dDsDailyOT.Tables.Add(dt);

            ReportDataSource rdDailyOTReport = new ReportDataSource("DataSetDailyOT", dDsDailyOT.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/ReportDailyOTSummary.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdDailyOTReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "DailyDepartmentwisesummary")
        {
            DataTable dt = TelreVo.BusinessObject.Select_DailyDeptwiseReportPrint(Session["rptfrdt"].ToString());

            DataSet dDSDailyDeptwise = new DataSet();

            dDSDailyDeptwise.Tables.Add(dt);

            ReportDataSource rdDailyDeptwiseReport = new ReportDataSource("DataSetDailyDepartmentwisesummary", dDSDailyDeptwise.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/ReportDailyDepartmentwisesummary.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdDailyDeptwiseReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }


        if (Session["ReportName"] == "DailyLateArrival")
        {
            DataTable dt = TelreVo.BusinessObject.Select_DailyLateArrival(Session["rptfrdt"].ToString());

            DataSet dDSSelect_DailyLateArrival = new DataSet();

            dDSSelect_DailyLateArrival.Tables.Add(dt);

            ReportDataSource rdSelect_DailyLateArrival = new ReportDataSource("DataSetDailyLateArrival", dDSSelect_DailyLateArrival.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/ReportDailyLateArrival.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdSelect_DailyLateArrival);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "DailyEarlyDeparture")
        {
            DataTable dt = TelreVo.BusinessObject.Select_DailyEarlyDeparture(Session["rptfrdt"].ToString());

            DataSet dDSDailyEarlyDeparture = new DataSet();

            dDSDailyEarlyDeparture.Tables.Add(dt);

            ReportDataSource rdDailyEarlyDepartureReport = new ReportDataSource("DataSetDailyEarlyDeparture", dDSDailyEarlyDeparture.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/ReportDailyEarlyDeparture.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdDailyEarlyDepartureReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "AllIn_OutReport")
        {
            DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Seelct_In_Out_Table_Print  @FromDate", new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));


            DataSet dDSAll_In_OutReport = new DataSet();

            dDSAll_In_OutReport.Tables.Add(dt);




            ReportDataSource rdAll_In_OutReport = new ReportDataSource("DailyAll_InOutReportDataSet", dDSAll_In_OutReport.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/DailyAll_InOutReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdAll_In_OutReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }
        if (Session["ReportName"] == "OutDutyReport")
        {
            DataTable dt = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 3);

            ReportDataSource rdAll_In_OutReport = new ReportDataSource("TeaDailyReportDataSet", dt);

            ReportViewer1.LocalReport.ReportPath = "Report/OutDutyDailyReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdAll_In_OutReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "LunchReport")
        {
            string conn = HttpContext.Current.Session["con"].ToString();

            DataTable dt1 = Database.ExecuteTextDataTable(conn, "select Empname,e.empid,e.cardno,e.empname,b.shiftcode,branch_name,companyname,dept_name,desig_name ,convert(char(10),dateoffice,103) as dateoffice, @FromDate as fromDate,@FromDate as todate,CONVERT(char(5),Break1in,108) as Break1in,CONVERT(char(5),Break1out,108) as Break1out,CONVERT(char(5),Break2in,108) as Brach2in,CONVERT(char(5),Break2out,108) as Break1out,SUBSTRING(CONVERT(VARCHAR(20),(Break1out - Break1in),120),12,5)AS dur1, SUBSTRING(CONVERT(VARCHAR(20),(Break2out - Break2in),120),12,5)AS dur2,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from BreakDetails  b , mst_employee e ,temp_empid t,mst_department dept,mst_designation des, mst_company c,mst_branch b1 where e.empid=b.empid   and t.empid=e.empid and e.deptid=dept.deptid and e.desigid=des.desigid and e.companyid=c.companyid and e.branchid=b1.branchid and convert(char(10),dateoffice,101)=@FromDate", new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));


            ReportDataSource rdAll_In_OutReport = new ReportDataSource("NewBreakWiseReportDataSet", dt1);

            ReportViewer1.LocalReport.ReportPath = "Report/NewBreakWiseReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdAll_In_OutReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "TearReport")
        {
            DataTable dt = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 1);

            ReportDataSource rdAll_In_OutReport = new ReportDataSource("TeaDailyReportDataSet", dt);

            ReportViewer1.LocalReport.ReportPath = "Report/TeaDailyReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdAll_In_OutReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "MonthlyTeaReport")
        {
            DataTable dt = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 1);

            ReportDataSource rdAll_In_OutReport = new ReportDataSource("TeaDailyReportDataSet", dt);

            ReportViewer1.LocalReport.ReportPath = "Report/TeaMonthlyReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdAll_In_OutReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";
        }

        if (Session["ReportName"] == "MonthlyOutDutyReport")
        {
            DataTable dt = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 3);

            ReportDataSource rdAll_In_OutReport = new ReportDataSource("TeaDailyReportDataSet", dt);

            ReportViewer1.LocalReport.ReportPath = "Report/OutDutyMonthlyReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdAll_In_OutReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";
        }

        if (Session["ReportName"] == "MonthlyLunchReport")
        {
            DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select Empname,e.empid,e.cardno,e.empname,b.shiftcode,e.Branch_Names as branch_name,e.CompanyNames as companyname,e.Dept_Names as dept_name,e.Desig_Names as desig_name ,convert(char(10),dateoffice,103) as dateoffice, @FromDate as fromDate,@FromDate as todate,CONVERT(char(5),Break1in,108) as Break1in,CONVERT(char(5),Break1out,108) as Break1out,CONVERT(char(5),Break2in,108) as Brach2in,CONVERT(char(5),Break2out,108) as Break1out,SUBSTRING(CONVERT(VARCHAR(20),(Break1out - Break1in),120),12,5)AS dur1, SUBSTRING(CONVERT(VARCHAR(20),(Break2out - Break2in),120),12,5)AS dur2,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from BreakDetails  b , mst_employee e ,temp_empid t where e.empid=b.empid   and t.empid=e.empid and convert(datetime,convert(char(10),dateoffice,101),101) BETWEEN convert(datetime,@FromDate,101)  AND convert(datetime,@ToDate,101) ORDER BY  dateoffice", new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));


            ReportDataSource rdAll_In_OutReport = new ReportDataSource("NewBreakWiseReportDataSet", dt1);

            ReportViewer1.LocalReport.ReportPath = "Report/monthlyNewBreakWiseReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdAll_In_OutReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "Dailymanualpunch")
        {
            DataTable dt = TelreVo.BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(),Session["rptfrdt"].ToString());

            ReportDataSource rdDailyDailyManualPunch = new ReportDataSource("MonthlyManualPunchDs", dt);

            ReportViewer1.LocalReport.ReportPath = "Report/MonthlyManualPunchReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdDailyDailyManualPunch);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }
        if (Session["ReportName"] == "DailyManualrawData")
        {
            DataTable dt = TelreVo.BusinessObject.Select_DailyMachinePunch(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());

            DataSet dDsDailyMachine = new DataSet();

            dDsDailyMachine.Tables.Add(dt);

            ReportDataSource rdDailyMachinePunchDsReport = new ReportDataSource("DailyMachinePunchDs", dDsDailyMachine.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/ReportDailyMachinePunch.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdDailyMachinePunchDsReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "DailyMissPunch")
        {
            Session["rptfrdt"] = Session["rptfrdt"].ToString().Replace("/", "");


            string conn = HttpContext.Current.Session["con"].ToString();


            DataTable dt = Database.ExecuteTextDataTable(conn, "select cardno,convert(char(10),dateoffice,103) as  punchdate , '*' as misspunch,empname,e.Dept_Names as  dept_name  from   mst_employee e, tran_attendance t  , temp_empid te    where te.empid=t.empid   and   t.empid = e.empid  and  convert(varchar(10), dateoffice, 112)  between  @FromDate  and   @FromDate  and OUT2 is null  and len(in1) > 12", new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));

            DataSet dDSDailyMissingPunchReport = new DataSet();

            dDSDailyMissingPunchReport.Tables.Add(dt);

            ReportDataSource rdDailyMissingPunchReport = new ReportDataSource("DailyMissingPunchDs", dDSDailyMissingPunchReport.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/DailyMissingPunchReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdDailyMissingPunchReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }



        if (Session["ReportName"] == "Monthlymainperformencenewfile")
        {
            DataTable dtr = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrintBravonia(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

            ReportDataSource rdr = new ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", dtr);

            ReportViewer1.LocalReport.ReportPath = "report/Select_MonthlySubPerformanceReport_BravoniaNN.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdr);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "MonthlymainperformencenewfileSingle")
        {
            DataTable dtr = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrintBravoniaSingle(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

            ReportDataSource rdr = new ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", dtr);

            ReportViewer1.LocalReport.ReportPath = "report/Select_MonthlySubPerformanceReport_BravoniaNNSingle.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdr);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "Monthlymainattendence")
        {
            string st12;
            st12 = Session["rptfrdt"].ToString().Substring(5,2) + "/" + Session["rptfrdt"].ToString().Substring(8, 2) + "/" + Session["rptfrdt"].ToString().Substring(0,4) + "";
            string st13;
            st13 = Session["rpttodt"].ToString().Substring(5, 2) + "/" + Session["rpttodt"].ToString().Substring(8, 2) + "/" + Session["rpttodt"].ToString().Substring(0,4) + "";

            string sql8;
            sql8 = null;

            string conn = HttpContext.Current.Session["con"].ToString();

            sql8 = "SELECT   me.EmpCode   AS PayCode,me.Empname,me.Dept_Names as Dept_name, ta.leaveValue as Leave,ta.HoursWorked as Hours_Worked,Holiday_Value as Holiday , Wo_Value as WO ,Ta.IN1 AS [InTime], Ta.OUT2 AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],Ta.STATUS AS Status, Ta.LATEARRIVAL as [Clatearrival], dbo.convertTime(Ta.OTDURATION) AS [OTDuration1],ta.otduration as [cotduration],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount],  ta.dateoffice  as PerformanceDate,dbo.convertTime(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME)) as BreakTime, Ta.LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL ,ta.LEAVEVALUE as Cleave,ta.ABSENTVALUE as CAbsent,ta.presentvalue ,(select count(*) from  Temp_EmpId) as TotalEmp , Day(dateoffice) as Days,isnull(Right(CONVERT(VARCHAR(5),Ta.IN1,108),7),'') AS [InTime1] , Ta.OUT2 AS OutTime1,me.Branch_Names as Branch_Name ,me.CompanyNames as CompanyNAme,c.address as CompanyAddress,convert(char(10),@FromDate,103) as temp1,convert(char(10),@ToDate,103) as temp2,left(DATENAME(dw,dateoffice),3)  as temp3,'t1' as temp4,'t1' as temp5,'t1' as temp6 FROM dbo.Tran_Attendance AS Ta , dbo.Mst_Employee AS me, Temp_EmpId as e,Mst_Company as c WHERE me.empid =ta.empid and  me.empid =e.empid and  convert(datetime,convert(varchar,ta.dateoffice,101),101) between convert(datetime,@FromDate,101) and  convert(datetime,@ToDate,101)  And me.CompanyId=c.CompanyID  and  year(dateoffice) between @FromYear and @ToYear order By me.empid,ta.dateoffice  ";

            DataTable dt = Database.ExecuteTextDataTable(conn, sql8, new SqlParameter("@FromDate", st12), new SqlParameter("@ToDate", st13), new SqlParameter("@FromYear", Convert.ToInt32(Session["rptfrdt"].ToString().Substring(0, 4))), new SqlParameter("@ToYear", Convert.ToInt32(Session["rpttodt"].ToString().Substring(0, 4))));

            ReportDataSource rdr = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);

            ReportViewer1.LocalReport.ReportPath = "report/MonthlyAttendanceReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdr);

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "Monthlymainperformence")
        {
            string sql31 = "SELECT me.EmpCode AS PayCode,me.Empname, me.Dept_Names as Dept_name, ta.presentvalue,Ta.OTDuration as OverTime, ta.absentvalue,ta.leaveValue as Leave,Ta.SHIFTATTENDED AS Shift,ta.HoursWorked as Hours_Worked,Holiday_Value as Holiday, Wo_Value as WO,Right(CONVERT(VARCHAR(20),Ta.SHIFTSTARTTIME,100),7) AS [ShiftStartTime],  Ta.IN1 AS [InTime], Ta.OUT2 AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],BSalary,Ta.STATUS AS Status,  ISNULL(nullif(dbo.convertTime(LATEARRIVAL) ,'' ),'00:00')  AS [LateArrival],Ta.LATEARRIVAL as [Clatearrival], dbo.convertTime(Ta.OTDURATION) AS [OTDuration1],ta.otduration as [cotduration],dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival],Ta.EARLYARRIVAL  as [earlyarrival1],dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], ta.earlydeparture as [cearlydeparture],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay], ta.dateoffice as PerformanceDate,ta.LEAVEVALUE as Cleave,  ta.ABSENTVALUE as CAbsent,ta.presentvalue as Cpresent,(select count(*) from  Temp_EmpId) as TotalEmp , Day(dateoffice) as Days,isnull(Right(CONVERT(VARCHAR(5),Ta.IN1,108),7),'') AS [InTime1] ,Ta.OUT2 AS OutTime1,me.Branch_Names as Branch_Name ,me.CompanyNames as CompanyNAme, c.address as CompanyAddress, @FromDate as temp1,@ToDate as temp2,left(DATENAME(dw,dateoffice),3)  as temp3, me.Desig_Names as temp4,'t1' as temp5,'t1' as temp6 FROM dbo.Tran_Attendance AS Ta , dbo.Mst_Employee AS me, Temp_EmpId as e,Mst_Company as c WHERE me.empid =ta.empid and  me.empid =e.empid And me.CompanyId=c.CompanyID and  cast(ta.dateoffice as date) between @FromDate and @ToDate  order By me.empid,ta.dateoffice";


            DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), sql31, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

            ReportDataSource rdr = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);

            ReportViewer1.LocalReport.ReportPath = "report/MonthlyPerformanceReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdr);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";


        }


        if (Session["ReportName"] == "RdVerticalPerformance1")
        {
            string sql31 = "SELECT     me.EmpCode AS PayCode,me.Empname,me.Dept_Names as Dept_name, ta.presentvalue, ta.absentvalue,ta.leaveValue as Leave,Ta.SHIFTATTENDED AS Shift,ta.HoursWorked as Hours_Worked,Holiday_Value as Holiday, Wo_Value as WO, convert(char(5), Ta.IN1,108) AS [InTime],convert(char(5), Ta.OUT2,108) AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],Ta.STATUS AS Status,dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival],Ta.LATEARRIVAL as [Clatearrival], dbo.convertTime(Ta.OTDURATION) AS [OTDuration1],  ta.otduration as [cotduration],dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival],   Ta.EARLYARRIVAL  as [earlyarrival1],dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], ta.earlydeparture as [cearlydeparture],    dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount],   ta.dateoffice as PerformanceDate, Ta.LEAVECODE as Leave1 ,   dbo.convertTime(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME)) as BreakTime,  Ta.LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL,  ta.LEAVEVALUE as Cleave,   ta.ABSENTVALUE as CAbsent,ta.presentvalue as Cpresent,(select count(*) from  Temp_EmpId) as TotalEmp , Day(dateoffice) as Days,  me.Branch_Names as Branch_Name    ,me.CompanyNames as CompanyNAme,c.address as CompanyAddress,  @FromDate as temp1,@ToDate as temp2,left(DATENAME(dw,dateoffice),3)  as temp3,   me.Desig_Names as temp4,   't1' as temp5,'t1' as temp6 FROM dbo.Tran_Attendance AS Ta , dbo.Mst_Employee AS me,Temp_EmpId as e,Mst_Company as c WHERE me.empid =ta.empid and  me.empid =e.empid and   cast(ta.dateoffice as date) between @FromDate and @ToDate  And me.CompanyId=c.CompanyID order By me.empid,ta.dateoffice";

            DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), sql31, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

            ReportDataSource rdr = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);

            ReportViewer1.LocalReport.ReportPath = "report/VerticalMonthlyPerformanceReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdr);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";


        }



        if (Session["ReportName"] == "Monthlyform25")
        {
            DataTable dtr = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

            ReportDataSource rdr = new ReportDataSource("MonthlyPerformanceReportDataSet", dtr);

            ReportViewer1.LocalReport.ReportPath = "report/Form25.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdr);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "Monthlymainovertimesummary")
        {
            DataTable dtr = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

            ReportDataSource rdr = new ReportDataSource("MonthlyPerformanceReportDataSet", dtr);

            ReportViewer1.LocalReport.ReportPath = "report/MonthlyPerformanceotReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdr);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }



        if (Session["ReportName"] == "E-StatffWorkingDurationreport")
        {
            DataTable dtr = TelreVo.BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(),"2");

            ReportDataSource rdr = new ReportDataSource("ReportSubMonthlyperformenceDataSet", dtr);

            ReportViewer1.LocalReport.ReportPath = "report/Report_exe_Staff_monthlyperformence.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdr);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";
        }


        if (Session["ReportName"] == "W-StatffWorkingDurationreport")
        {
            DataTable dtr = TelreVo.BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(),"1");

            ReportDataSource rdr = new ReportDataSource("ReportSubMonthlyperformenceDataSet", dtr);

            ReportViewer1.LocalReport.ReportPath = "report/Report_exe_Staff_monthlyperformence.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdr);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "monthlymainpresentreport")
        {
            string conn = HttpContext.Current.Session["con"].ToString();

            string strr3 = "SELECT     me.EmpCode AS PayCode,me.Empname, me.Dept_Names as Dept_name, ta.presentvalue,Ta.IN1 AS [InTime], Ta.OUT2 AS [OutTime],Ta.STATUS AS Status,ta.dateoffice  as PerformanceDate,ta.ABSENTVALUE as CAbsent,ta.presentvalue as Cpresent,(select count(*) from  Temp_EmpId) as TotalEmp , Day(dateoffice) as Days,isnull(Right(CONVERT(NVARCHAR(5),Ta.IN1,108),7),'') AS [InTime1] ,Ta.OUT2 AS OutTime1,me.Branch_Names as Branch_Name , me.CompanyNames as CompanyNAme,c.address as CompanyAddress, convert(char(10),@FromDate,103) as temp1,convert(char(10),@ToDate,103) as temp2,'t1' as temp3,'t1' as temp4,'t1' as temp5,'t1' as temp6 FROM dbo.Tran_Attendance AS Ta , dbo.Mst_Employee AS me, dbo.Mst_Department DEPT,Temp_EmpId as e, Mst_Branch as  b,Mst_Company as c  WHERE me.empid =ta.empid and  me.empid =e.empid and me.deptid =dept.deptid and cast(ta.dateoffice as date) between convert(varchar,@FromDate,112) and  convert(varchar,@ToDate,112) And me.Branchid=b.branchID And me.CompanyId=c.CompanyID And ta.presentvalue>0.0   order By me.empname,ta.dateoffice";

            DataTable dt = Database.ExecuteTextDataTable(conn, strr3, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

            dt.TableName = "ss";

            ReportDataSource rdr = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);
            ReportViewer1.LocalReport.ReportPath = "report/ReportMonthlyPresent.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdr);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";


        }

        if (Session["ReportName"] == "monthlymainabsentreport")
        {
            string conn = HttpContext.Current.Session["con"].ToString();

            string strr5 = "SELECT     me.EmpCode AS PayCode,me.Empname, me.Dept_Names as Dept_name, ta.absentvalue, Ta.SHIFTATTENDED AS Shift,Ta.IN1 AS [InTime], Ta.OUT2 AS [OutTime], Ta.STATUS AS Status,  Ta.OTAMOUNT AS [OTAmount],ta.dateoffice  as PerformanceDate,ta.ABSENTVALUE as CAbsent,ta.presentvalue as Cpresent,(select count(*) from  Temp_EmpId) as TotalEmp , Day(dateoffice) as Days,isnull(Right(CONVERT(NVARCHAR(5),Ta.IN1,108),7),'') AS [InTime1] , Ta.OUT2 AS OutTime1,me.Branch_Names as Branch_Name ,me.CompanyNames as CompanyNAme,c.address as CompanyAddress, convert(char(10),@FromDate,103) as temp1,convert(char(10),@ToDate,103) as temp2,'t1' as temp3,'t1' as temp4,'t1' as temp5,'t1' as temp6  FROM dbo.Tran_Attendance AS Ta , dbo.Mst_Employee AS me,Temp_EmpId as e, Mst_Branch as  b,Mst_Company as c  WHERE me.empid =ta.empid and  me.empid =e.empid  and  cast(ta.dateoffice as date) between convert(varchar,@FromDate,112) and  convert(varchar,@ToDate,112) And  me.Branchid=b.branchID And me.CompanyId=c.CompanyID And ta.absentvalue>0  and ta.WO_VALUE<1   order By me.empid,ta.dateoffice     ";
            DataTable dt = Database.ExecuteTextDataTable(conn, strr5, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

            dt.TableName = "ss";

            ReportDataSource rdr = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);
            ReportViewer1.LocalReport.ReportPath = "report/ReportMonthlyAbsent.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdr);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";


        }

        if (Session["ReportName"] == "Monthlymainearlydeparture")
        {
            string strr13;

            strr13 = "SELECT  me.EmpCode AS PayCode,me.Empname, me.Dept_Names as Dept_name,Ta.SHIFTSTARTTIME AS [ShiftStartTime],Ta.IN1 AS [InTime], Ta.OUT2 AS [OutTime],Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival],Ta.EARLYARRIVAL  as [earlyarrival1],dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], ta.earlydeparture as [cearlydeparture], CONVERT(NVARCHAR(10),ta.dateoffice,101)  as PerformanceDate, Ta.LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL      , ta.ABSENTVALUE as CAbsent,ta.presentvalue as Cpresent   FROM dbo.Tran_Attendance AS Ta INNER JOIN dbo.Mst_Employee AS me ON Ta.EmpId = me.EmpId  join Temp_EmpId as e on e.empid=ta.empid  where cast(ta.dateoffice as date) between convert(varchar,@FromDate,112) and  convert(varchar,@ToDate,112) and Ta.EARLYDEPARTURE<>00.00 ";

            DataTable r = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), strr13, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
            ReportDataSource rdr = new ReportDataSource("ReportsubmonthlyearlydepartureDataSet", r);

            ReportViewer1.LocalReport.ReportPath = "report/Reportsubmonthlyearlydeparture.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdr);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "monthlymainlatearrival")
        {
            string sdate1;
            sdate1 = "";

            string sdate2;
            sdate2 = "";

            sdate1 = Session["rptfrdt"].ToString().Replace("/", "");
            sdate2 = Session["rpttodt"].ToString().Replace("/", "");



            string strr17;
            strr17 = "SELECT     me.EmpCode AS PayCode,me.Empname,me.Dept_Names as Dept_name, ta.presentvalue,Ta.OTDuration as OverTime, ta.absentvalue,ta.leaveValue as Leave,Ta.SHIFTATTENDED AS Shift,ta.HoursWorked as  Hours_Worked,Holiday_Value as Holiday, Wo_Value as WO,Right(CONVERT(NVARCHAR(20),Ta.SHIFTSTARTTIME,100),7) AS [ShiftStartTime],            convert(Nchar(5), Ta.IN1,108) AS [InTime], Ta.OUT2 AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],BSalary,            Ta.STATUS AS Status,  dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival],Ta.LATEARRIVAL as [Clatearrival],dbo.convertTime(Ta.OTDURATION) AS [OTDuration1],ta.otduration as [cotduration],Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival],Ta.EARLYARRIVAL  as [earlyarrival1],      dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], ta.earlydeparture as [cearlydeparture],dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLunchHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],ta.dateoffice  as PerformanceDate, Ta.LEAVECODE as Leave1 , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,dbo.convertTime(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME)) as BreakTime, dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, Ta.LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL ,ta.LEAVEVALUE as Cleave,ta.ABSENTVALUE as CAbsent,ta.presentvalue as Cpresent,(select count(*) from  Temp_EmpId) as TotalEmp , Day(dateoffice) as Days,isnull(Right(CONVERT(NVARCHAR(5),Ta.IN1,108),7),'') AS [InTime1] ,        Ta.OUT2 AS OutTime1,me.Branch_Names as Branch_Name ,me.CompanyNames as CompanyNAme,c.address as CompanyAddress,convert(Nchar(10),@FromDate,103) as temp1,convert(Nchar(10),@ToDate,103) as temp2,'t1' as temp3,'t1' as temp4,'t1' as temp5,'t1' as temp6       FROM dbo.Tran_Attendance AS Ta , dbo.Mst_Employee AS me, dbo.Mst_Department DEPT,Temp_EmpId as e, Mst_Branch as  b,Mst_Company as c  WHERE me.empid =ta.empid and  me.empid =e.empid and me.deptid =dept.deptid and  convert(Nvarchar,ta.dateoffice,112) between @FromDate and  @ToDate   And  me.Branchid=b.branchID And me.CompanyId=c.CompanyID   order By me.empid,ta.dateoffice      ";



            DataTable r = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), strr17, new SqlParameter("@FromDate", sdate1), new SqlParameter("@ToDate", sdate2));
            ReportDataSource rdr = new ReportDataSource("ReportsubmonthlylatearrivalDataSet", r);

            ReportViewer1.LocalReport.ReportPath = "report/Reportsubmonthlylatearrival.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdr);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }


        if (Session["ReportName"] == "OptEmpwiseinExcel")
        {
            string sdate1;
            sdate1 = "";

            string sdate2;
            sdate2 = "";

            sdate1 = Session["rptfrdt"].ToString().Replace("/", "");
            sdate2 = Session["rptfrdt"].ToString().Replace("/", "");


            string conn = HttpContext.Current.Session["con"].ToString();

            string sql;
            sql = "SELECT   convert(varchar,ta.dateoffice,103) as Date, me.EmpCode AS 'Employee Code',  me.EmpName AS 'Employee Name',dept_name as Department ,convert(char(3),Ta.SHIFTATTENDED) AS Shift,  Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime],dbo.convertTime(Ta.HOURSWORKED) AS Duration,dbo.convertTime(Ta.LATEARRIVAL) AS 'Late By', dbo.convertTime(Ta.EARLYDEPARTURE) as 'Early By',CASE WHEN ta.Status='P' THEN 'Present' ELSE 'Absent' END  as Status ,dbo.convertTime(Ta.OTDURATION) AS Overtime FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e  where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between @FromDate and @ToDate ";


            DataTable dtgrd = Database.ExecuteTextDataTable(conn, sql, new SqlParameter("@FromDate", sdate1), new SqlParameter("@ToDate", sdate2));

            DataSet dstxt = new DataSet();


            if (dtgrd.Rows.Count > 0)
            {


                string filename = "EmployeeLIst.xls";


                System.IO.StringWriter tw = new System.IO.StringWriter();
                System.Web.UI.HtmlTextWriter hw = new System.Web.UI.HtmlTextWriter(tw);
                DataGrid dgGrid = new DataGrid();
                dgGrid.DataSource = dtgrd;
                dgGrid.DataBind();

                //Get the HTML for the control.
                dgGrid.RenderControl(hw);
                //Write the HTML back to the browser.
                Response.ContentType = "application/vnd.ms-excel";
                Response.AppendHeader("Content-Disposition", "attachment; filename=" + filename + "");
                this.EnableViewState = false;
                Response.Write(tw.ToString());
                Session["ReportName"] = "";
                Response.End();


            }

            Session["ReportName"] = "";


        }

        if (Session["ReportName"] == "DailyEmpDateWiseSummary")
        {
            string sdate1;
            sdate1 = "";

            string sdate2;
            sdate2 = "";

            sdate1 = Session["rptfrdt"].ToString().Replace("/", "");
            sdate2 = Session["rptfrdt"].ToString().Replace("/", "");

            string conn = HttpContext.Current.Session["con"].ToString();

            string sql;
            sql = "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime],   Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],   Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture],   dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],isnull(Ta.OTDURATION,0) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],    Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate,  me.companyId as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as BreakTime,  dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL,  ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED  FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e  where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between @FromDate and @ToDate ";


            DataTable dtgrd = Database.ExecuteTextDataTable(conn, sql, new SqlParameter("@FromDate", sdate1), new SqlParameter("@ToDate", sdate2));

            DataSet dDSDailyperfomence = new DataSet();

            dDSDailyperfomence.Tables.Add(dtgrd);

            ReportDataSource rdDailyperfomenceReport = new ReportDataSource("ReportDailyperfomenceDs1", dDSDailyperfomence.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/MonthlyDateWiseSummary.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdDailyperfomenceReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }





        if (Session["ReportName"] == "MonthlyOvertimeReport")
        {
            DataTable dt = TelreVo.BusinessObject.Select_monthlyovertimeReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

            ReportDataSource rdMonthlyOvertimeReport = new ReportDataSource("MonthlyOvertimeDataSet", dt);

            ReportViewer1.LocalReport.ReportPath = "report/MonthlyOvertimeReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdMonthlyOvertimeReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }


        if (Session["ReportName"] == "MonthlyMissPunch")
        {
            DataTable dt = TelreVo.BusinessObject.Select_MonthlyMissPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

            ReportDataSource rdMonthlyPunchMonthReport = new ReportDataSource("MonthyMissPunchDs", dt);

            ReportViewer1.LocalReport.ReportPath = "Report/MonthyMissPunchReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdMonthlyPunchMonthReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }


        if (Session["ReportName"] == "MonthlyManualPunch")
        {
            DataTable dt = TelreVo.BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

            ReportDataSource rdMonthlyPunchMonthReport = new ReportDataSource("MonthlyManualPunchDs", dt);

            ReportViewer1.LocalReport.ReportPath = "Report/MonthlyManualPunchReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdMonthlyPunchMonthReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "MonthlyMachinePunch")
        {
            string Monthno;
            Monthno = Session["rpttodt"].ToString().Substring(6, 4);



            string conn = HttpContext.Current.Session["con"].ToString();


            string strr3;

            strr3 = "Select ta.Tran_MachineRawPunchId,b.EmpName,b.CardNo,convert(varchar,ta.punchdatetime,103) as [PunchDate],convert(varchar(5),ta.punchdatetime,108)  as P_Day ,  ta.isManual,b.EmpCode as Paycode,ta.MachineNo  From Tran_MachineRawPunch ta ,Mst_Employee b where  b.empid in(select empid from Temp_EmpId) and  b.cardno=ta.cardno   and  year(ta.punchdatetime) between @FromYear and @ToYear  and convert(datetime,convert(varchar,ta.punchdatetime,101),101)  between convert(datetime,@FromDate,101)   and convert(datetime,@ToDate,101)   Order By  ta.punchdatetime  ";

            DataTable dtgrp = Database.ExecuteTextDataTable(conn, strr3, new SqlParameter("@FromYear", Convert.ToInt32(Session["rptfrdt"].ToString().Substring(6, 4))), new SqlParameter("@ToYear", Convert.ToInt32(Monthno)), new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

            ReportDataSource rdMonthlyPunchMonthReport = new ReportDataSource("MonthlyMachinePunchDs", dtgrp);

            ReportViewer1.LocalReport.ReportPath = "Report/MonthlyMachinePunchReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdMonthlyPunchMonthReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }
        if (Session["ReportName"] == "Tempraturereport")
        {
            DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),
            "select    a.Machineno as Manual, b.CardNo as CardNo,EmpName as EmployeeName, b.CompanyNames as timeloss ,bs.branch_Name as TOTALLOSSHRS, EmpCode as paycode, Dept_Names as Shift, Desig_names as Leave, convert(char(10), PunchDatetime, 103) as Remark, convert(char(8), PunchDatetime, 108) as latearrival1, temp as InTime,(cast(REPLACE(temp, 'C', '') as float) * 9) / 5 + 32 as OutTime, Tran_MachineRawPunchid, ImageData as Out_imageData  from Tran_MachineRawPunch a inner join Mst_Employee b on a.CardNo = b.CardNo left join Temprature_data c on a.Tran_MachineRawPunchid = c.Tran_MachineRawPunch  inner join Mst_Branch bs on b.Branchid = bs.branchid and  len(temp) > 1 and convert(char(10), a.punchdatetime, 112) between @FromDate    and @ToDate        order by  PunchDatetime desc", new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));
            ReportDataSource rdMonthlyPunchMonthReport = new ReportDataSource("DailyAttendnace_PhotoReportDataSet", dt);

            ReportViewer1.LocalReport.ReportPath = "Report/TempratureReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdMonthlyPunchMonthReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }
        if (Session["ReportName"] == "Select_LeaveDetail")
        {
            DataTable dt = TelreVo.BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());

            ReportDataSource rdSelectLeaveDetailReport = new ReportDataSource("Select_LeaveDetailReportDataSet", dt);

            ReportViewer1.LocalReport.ReportPath = "Report/Select_LeaveDetailReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdSelectLeaveDetailReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "RdMonthlyLeaveDetails")
        {
            string abc1 = Session["rptfrdt"].ToString().Replace("/", "");
            string abc11 = Session["rptfrdt"].ToString().Replace("/", "");




            string conn = HttpContext.Current.Session["con"].ToString();

            string strr8 = "select empcode,empname,convert(Nchar(10),dateofjoin,103) as dtjoin,dept_name,desig_name, convert(Nchar(10),fromdate,103) fromdate,convert(Nchar(10),todate,103) todate,d.ltypecode as leavename,datediff(d,fromdate,todate)+1 as LeaveDays,reason from mst_employee a,mst_department b,mst_designation c,mst_LeaveType d,Temp_EmpId e,mst_leaveapplication f where a.deptid=b.deptid and a.desigid=c.desigid and a.empid=e.empid and a.empid=f.empid  and f.leaveid=d.leavetypeid and approvedstatus='Approved'  and ( fromdate between @FromDate and @ToDate or todate between @FromDate and @ToDate)  ";

            DataTable dtgrd = Database.ExecuteTextDataTable(conn, strr8, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

            DataSet dsgrid = new DataSet();

            dsgrid.Tables.Add(dtgrd);

            ReportDataSource rdSelectLeaveDetailReport = new ReportDataSource("Select_LeaveDetailReportDataSet", dtgrd);

            ReportViewer1.LocalReport.ReportPath = "Report/Monthly_LeaveDetailReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdSelectLeaveDetailReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "YearlyAbsent")
        {
            DataTable dtYearlyAbsent = TelreVo.BusinessObject.Select_YearlyAbsentReport(Session["Year"].ToString());

            ReportDataSource rdMonthlyAbsentReport = new ReportDataSource("YearlyAbsentDataSet", dtYearlyAbsent);

            ReportViewer1.LocalReport.ReportPath = "Report/YearlyAbsentReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdMonthlyAbsentReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }
        if (Session["ReportName"] == "Select_YearlyLeaveBal")
        {
            DataTable dtSelect_YearlyLeaveBal = TelreVo.BusinessObject.Select_YearlyLeaveBal(Convert.ToInt32(Session["Year"].ToString()));

            ReportDataSource rdMonthlyAbsentReport = new ReportDataSource("YearlyLeave_BalReportDataSet", dtSelect_YearlyLeaveBal);

            ReportViewer1.LocalReport.ReportPath = "Report/YearlyLeave_BalReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdMonthlyAbsentReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "YearlyPresent")
        {
            DataTable dtYearlyPresent = TelreVo.BusinessObject.Select_YearlyPresentReport(Session["Year"].ToString());

            ReportDataSource rdYearlyPresentReport = new ReportDataSource("YearlyPresentDataSet", dtYearlyPresent);

            ReportViewer1.LocalReport.ReportPath = "Report/YearlyPresentReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdYearlyPresentReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }
        if (Session["ReportName"] == "MonthlyStatement")
        {
            DataTable dtSelect_MonthlyStatement = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

            ReportDataSource rdSelect_MonthlyStatement = new ReportDataSource("SalaryReportDataSet", dtSelect_MonthlyStatement);

            ReportViewer1.LocalReport.ReportPath = "Report/SalaryReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdSelect_MonthlyStatement);

            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "RdEsi")
        {
            DataTable dtSelectTran_PaidSalaryDetailPrint = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));

            ReportDataSource rdPaidSalaryDetailPrintReport = new ReportDataSource("SalaryMonthlyStatementDataSet", dtSelectTran_PaidSalaryDetailPrint);

            ReportViewer1.LocalReport.ReportPath = "Report/ESIReport1.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdPaidSalaryDetailPrintReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "Overtime")
        {
            DataTable dtSelectTran_PaidSalaryDetailPrint = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));

            ReportDataSource rdPaidSalaryDetailPrintReport = new ReportDataSource("SalaryMonthlyStatementDataSet", dtSelectTran_PaidSalaryDetailPrint);

            ReportViewer1.LocalReport.ReportPath = "Report/OtSalaryReport1.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdPaidSalaryDetailPrintReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "RdPfStatement")
        {
            DataTable dtSelectTran_PaidSalaryDetailPrint = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));

            ReportDataSource rdPaidSalaryDetailPrintReport = new ReportDataSource("SalaryMonthlyStatementDataSet", dtSelectTran_PaidSalaryDetailPrint);

            ReportViewer1.LocalReport.ReportPath = "Report/PfStatementReport1.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdPaidSalaryDetailPrintReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "RdMonthlyStatement")
        {
            DataTable dtSelectTran_PaidSalaryDetailPrint = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));

            ReportDataSource rdPaidSalaryDetailPrintReport = new ReportDataSource("MonthlySalaryStatementsDataSet", dtSelectTran_PaidSalaryDetailPrint);

            ReportViewer1.LocalReport.ReportPath = "SalaryReports/MonthlySalaryStatements.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdPaidSalaryDetailPrintReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }
        if (Session["ReportName"] == "RdMonthlyStatement1")
        {
            DataTable dtSelectTran_PaidSalaryDetailPrint = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));

            ReportDataSource rdPaidSalaryDetailPrintReport = new ReportDataSource("MonthlySalaryStatementsDataSet", dtSelectTran_PaidSalaryDetailPrint);

            ReportViewer1.LocalReport.ReportPath = "SalaryReports/MonthlySalaryStatements1.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdPaidSalaryDetailPrintReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }
        if (Session["ReportName"] == "Rdpayslip")
        {
            DataTable dtSelectTran_PaidSalaryDetailPrint = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));

            ReportDataSource rdPaidSalaryDetailPrintReport = new ReportDataSource("MonthlySalaryStatementsDataSet", dtSelectTran_PaidSalaryDetailPrint);

            ReportViewer1.LocalReport.ReportPath = "SalaryReports/Monthly_PaySlip.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdPaidSalaryDetailPrintReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }
        if (Session["ReportName"] == "RdpayslipV")
        {
            DataTable dtSelectTran_PaidSalaryDetailPrint = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));

            ReportDataSource rdPaidSalaryDetailPrintReport = new ReportDataSource("MonthlySalaryStatementsDataSet", dtSelectTran_PaidSalaryDetailPrint);

            ReportViewer1.LocalReport.ReportPath = "SalaryReports/Monthly_PaySlipV.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdPaidSalaryDetailPrintReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }


        if (Session["ReportName"] == "RDTdsDetailsReport")
        {
            DataTable dtSelect_TDSReport = TelreVo.BusinessObject.Select_TDSReport_Print(Convert.ToInt32(Session["FYear"].ToString()), Convert.ToInt32(Session["TYear"].ToString()));

            ReportDataSource rdSelect_TDSReport = new ReportDataSource("TdsDetailsReportDataSet", dtSelect_TDSReport);

            ReportViewer1.LocalReport.ReportPath = "SalaryReports/TdsDetailsReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdSelect_TDSReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }
        if (Session["ReportName"] == "OptLeaveTran")
        {
            string str;

            str = "Select Convert(char(10),T.dateOffice,103) as DateOffice, E.Empcode as DeptId,E.EmpName,D.Dept_Name,L.LTypeCode + ' / '+ CONVERT(varchar(10), t.LeaveValue) as LTypeCode ,l.LTypeName,    C.CompanyName,B.Branch_Name   from Tran_Attendance T,Mst_Employee E,Mst_LeaveType L,Mst_Department D,Mst_Company C,Mst_Branch B,Temp_EmpId T1    WHere T.EmpId=E.EmpId and T.LeaveCode=l.LTypeCode   ANd E.DeptId=D.DeptId and    C.companyId=E.CompanyId and b.BranchId=E.BranchId  and T.EmpId=T1.EmpId      and year(t.dateoffice) between @FromYear and @ToYear   and convert(datetime,Convert(char(10),T.dateOffice,103),103)  Between  convert(datetime,@FromDate,103) and  convert(datetime,@ToDate,103)  ";

            DataTable dtSelectTran_PaidSalaryDetailPrint = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str, new SqlParameter("@FromYear", Convert.ToInt32(Session["year"].ToString())), new SqlParameter("@ToYear", Convert.ToInt32(Session["rpttodt"].ToString().Substring(6, 4))), new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));


            ReportDataSource rdPaidSalaryDetailPrintReport = new ReportDataSource("Monthly_Leave_TransactionDataSet", dtSelectTran_PaidSalaryDetailPrint);

            ReportViewer1.LocalReport.ReportPath = "Report/Monthly_Leave_Transaction.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdPaidSalaryDetailPrintReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "YearlyLeaveBalance")
        {
            string YearNo = Session["rptfrdt"].ToString().Substring(0, 4);

            string strr2 = "Select Distinct  Emp.EmpCode ,emp.CardNo,emp.EmpName  ,m.Opening,(select isnull(sum(LeaveValue),0) as TotalConsume from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=@YearNo) as Consume,m.Opening-(select isnull(sum(LeaveValue),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=@YearNo) as Balance, m.LTypeCode as Leave ,b.Branch_Name,c.CompanyName,d.Dept_Name ,desig.Desig_Name, 'temp1' as temp1,'Temp2' as temp2 ,'Temp3' as temp3,'temp4' as temp4 from  Mst_LeaveOpening m  ,Mst_Employee Emp,Mst_Branch b,Mst_company c, Mst_Department d ,Mst_Designation desig, temp_empid tt  where  YearNo=@YearNo  ANd m.LTypeCode<>'' and  Emp.BranchId=b.BranchId and emp.companyid=c.companyid and emp.DeptId=d.DeptId  and emp.DesigId=desig.desigid  And m.empid=emp.EmpId   and m.empid=tt.empid ";

            DataTable dtYearlyLeave = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString()                , strr2, new SqlParameter("@YearNo", Convert.ToInt32(YearNo)));

            ReportDataSource rdYearlyLeave = new ReportDataSource("YearlyLeaveBalanceReportDataSet", dtYearlyLeave);

            ReportViewer1.LocalReport.ReportPath = "Report/YearlyLeaveBalanceReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdYearlyLeave);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }
        if (Session["ReportName"] == "DailyRdPerformancewithLeave")
        {
            DataTable dtMonthlyPerformanceWithLeaveReport = TelreVo.BusinessObject.MonthlyPerformanceWithLeaveReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

            ReportDataSource rdSelectMonthlyPerformanceLeaveReport = new ReportDataSource("MonthlyPerformanceLeaveReportDataSet", dtMonthlyPerformanceWithLeaveReport);

            ReportViewer1.LocalReport.ReportPath = "report/DailyPerformanceLeaveReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdSelectMonthlyPerformanceLeaveReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        if (Session["ReportName"] == "MonthlyBreakwisePerformance")
        {
            string conn = HttpContext.Current.Session["con"].ToString();

            DataTable dt1 = Database.ExecuteTextDataTable(conn, " Select_BreakReport_Print   @FromDate, @ToDate", new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

            DataSet dDSDailyBreakWisePerformance = new DataSet();

            dDSDailyBreakWisePerformance.Tables.Add(dt1);

            ReportDataSource rdSelect_BreakReportPrintReport = new ReportDataSource("BreaksReportDataSet", dDSDailyBreakWisePerformance.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/BreaksReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdSelect_BreakReportPrintReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }
        if (Session["ReportName"] == "BreakwisePerformance")
        {
            string conn = HttpContext.Current.Session["con"].ToString();

            DataTable dt1 = Database.ExecuteTextDataTable(conn, " Select_BreakReport_Print   @FromDate, @FromDate", new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));

            DataSet dDSDailyBreakWisePerformance = new DataSet();

            dDSDailyBreakWisePerformance.Tables.Add(dt1);

            ReportDataSource rdSelect_BreakReportPrintReport = new ReportDataSource("BreaksReportDataSet", dDSDailyBreakWisePerformance.Tables[0]);

            ReportViewer1.LocalReport.ReportPath = "report/DailyBreaksReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdSelect_BreakReportPrintReport);
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";

        }

        //for gps tartacking report
        if (Session["ReportName"] == "rdDistance")
        {
            string strquery11 = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112)=@FromDate  order by G.cardno";

            DataTable dt123 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), strquery11, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));


            DataSet dsbreak = new DataSet();

            dsbreak.Tables.Add(dt123);


            ReportDataSource rdAll_In_OutReport = new ReportDataSource("GpsDataSet", dsbreak.Tables[0]);


            ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSRouting.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdAll_In_OutReport);
            ReportViewer1.Visible = true;
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";


        }
        if (Session["ReportName"] == "RdWorkinghrs")
        {
            string strquery113;

            strquery113 = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112)=@FromDate  order by G.cardno";

            DataTable dt12332 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), strquery113, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()));


            DataSet dsbreak = new DataSet();

            dsbreak.Tables.Add(dt12332);


            ReportDataSource rdAll_In_OutReport = new ReportDataSource("GpsDataSet", dsbreak.Tables[0]);


            ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSDurationReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdAll_In_OutReport);
            ReportViewer1.Visible = true;
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";


        }
        if (Session["ReportName"] == "RdOtherReport")
        {
            string serverPath;

            serverPath = Request.PhysicalApplicationPath;

            string conn = HttpContext.Current.Session["con"].ToString();
            string strquery113 = "select G.Cardno,G.PunchDatetime,G.location,G.lan,G.long,'file:///'+ '" + serverPath + "'  + replace(g.imagepath,'~/','')   as ImageData,G.ImeiNo,G.temp1,G.temp2,G.AttendanceType,G.Remark1,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName , convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2, remark1 as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c ,temp_empid t1 Where  E.empid=t1.empid and  e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID  And ImeiNo='1'  And Convert(char(10),Punchdatetime,112)  between @FromDate and  @ToDate order by G.Punchdatetime desc ,  G.cardno";

            DataTable dt = Database.ExecuteTextDataTable(conn, strquery113, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

            ReportViewer1.LocalReport.EnableExternalImages = true;
            DataSet dsbreak = new DataSet();

            dsbreak.Tables.Add(dt);


            ReportDataSource rdAll_In_OutReport = new ReportDataSource("GpsPhotoReportDataSet", dsbreak.Tables[0]);


            ReportViewer1.LocalReport.ReportPath = "Gpsreport/GpsPhotoReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdAll_In_OutReport);
            ReportViewer1.Visible = true;
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";


        }

        if (Session["ReportName"] == "rdmonthlyDistance")
        {
            string conn = HttpContext.Current.Session["con"].ToString();
            string strquery113 = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112) between  @FromDate  and @ToDate  order by Punchdatetime1,G.cardno";

            DataTable dt = Database.ExecuteTextDataTable(conn, strquery113, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));


            DataSet dsbreak = new DataSet();

            dsbreak.Tables.Add(dt);


            ReportDataSource rdAll_In_OutReport = new ReportDataSource("GpsDataSet", dsbreak.Tables[0]);


            ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSRoutingmonthly.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdAll_In_OutReport);
            ReportViewer1.Visible = true;
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";


        }
        if (Session["ReportName"] == "RdmonthlyWorkinghrs")
        {
            string conn = HttpContext.Current.Session["con"].ToString();
            string strquery113;
            strquery113 = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And convert(datetime,Convert(char(10),Punchdatetime1,101),101) between convert(datetime,@FromDate,101) and convert(datetime,@ToDate,101)  order by Punchdatetime1,G.cardno";

            DataTable dt = Database.ExecuteTextDataTable(conn, strquery113, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));


            DataSet dsbreak = new DataSet();

            dsbreak.Tables.Add(dt);


            ReportDataSource rdAll_In_OutReport = new ReportDataSource("GpsDataSet", dsbreak.Tables[0]);


            ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSDurationMonthlyReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdAll_In_OutReport);
            ReportViewer1.Visible = true;
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";


        }
        if (Session["ReportName"] == "RdmonthlyOtherReport")
        {
            string conn = HttpContext.Current.Session["con"].ToString();
            string strquery113;

            strquery113 = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2,'t3' as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID  And ImageData is not null  And convert(datetime,Convert(char(10),Punchdatetime,101),101) between convert(datetime,@FromDate,101) and convert(datetime,@ToDate,101)  order by Punchdatetime,G.cardno";

            DataTable dt = Database.ExecuteTextDataTable(conn, strquery113, new SqlParameter("@FromDate", Session["rptfrdt"].ToString()), new SqlParameter("@ToDate", Session["rpttodt"].ToString()));

            DataSet dsbreak = new DataSet();

            dsbreak.Tables.Add(dt);


            ReportDataSource rdAll_In_OutReport = new ReportDataSource("GpsPhotoReportDataSet", dsbreak.Tables[0]);


            ReportViewer1.LocalReport.ReportPath = "Gpsreport/GpsPhotoMonthlyReport.rdlc";
            ReportViewer1.LocalReport.DataSources.Add(rdAll_In_OutReport);
            ReportViewer1.Visible = true;
            ReportViewer1.LocalReport.Refresh();

            Session["ReportName"] = "";


        }
    }
}


    #region "Buttons"

    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        Response.Redirect( "welcome.aspx");
    }

    protected void cmdsave_Click(object sender, EventArgs e)
    {
        Response.Redirect(Session["pagename"].ToString() );
    }
    #endregion


    protected void Button1_Click(object sender, EventArgs e)
    {


    }

    private void sendmail()
    {
        if (Session["checkmail"] == "yes")
        {

            try
            {

                string alterProcedureSql = null;

                alterProcedureSql = @"alter    PROCEDURE [dbo].[Select_Tran_PaidSalaryDetailPrint1sendmail]        
         
          @MonthNo int,            
          @YearNo int,  
          @empid int            
            
 AS            
            
  SET NOCOUNT ON            
  BEGIN             
            
   SELECT a.empid,a.empname,fathername,empcode,desig_name,dept_name,e.pfno,e.esino,f.companyname,            
   [MonthNo],[YearNo],[MonthDay],[Present],[Absent],[WeeklyOff],[Holidays],[PaidLeave],[PayDays],[Addtion1_Rate]         
,[Addition2_Rate] ,[Addition3_Rate] ,[Addition4_Rate],[Addition5_Rate] ,[Addition6_Rate],[Addition7_Rate],        
[Addition8_Rate],[Addition9_Rate],[Addition10_Rate] ,       
  Addition1_paid as [Addition1_Paid] ,[Addition2_Paid] ,[Addition3_Paid] ,[Addition4_Paid] , Addition5_Paid ,Addition6_Paid ,Addition7_Paid ,        
Addition8_Paid ,Addition9_Paid ,Addition10_Paid ,[PF_Ded],[EPF_Ded],[ESI_Ded], [PPF_Ded],        
[Ded1_Rate] ,[Ded2_Rate] ,[Ded3_Rate] ,[Ded4_Rate],[Ded5_Rate],[Ded1_Ded] ,[Ded2_Ded] ,[Ded3_Ded] ,[Ded4_Ded],[Ded5_Ded] ,        
b.FDed1,b.FDed2,b.FDed3,b.FDed4,b.FDed5        
,[OTHours],b.[OTRate],[OTAmount],[Tota_Earning],[Total_Ded],[NetPay] , AmtInWord ,          
f.Addition1,f.Addition2,f.Addition3,f.Addition4,f.Addition5,f.Addition6,f.Addition7,f.Addition8,f.Addition9,f.Addition10,        
f.Ded1,f.Ded2,f.Ded3, f.Ded4,f.Ded5 ,F.FDed1,F.FDed2,F.FDed3,F.FDed4,F.FDed5,TdsAmountVal,TdsRate,b.TdsAmt,        
        
'e'as c1 ,'e' as c2,'s' as c3,'s' as c4,'e' as c5,'c' as c6,'c' as c7  ,'c' as c8,'c' as c9, 'c' as c10, b.Loanname as c11,        
'c' as c12, 'c' as c13  ,convert(Nchar(10),getdate(),103) as c14        
   FROM dbo.Mst_Employee a,dbo.Tran_PaidSalaryDetail b,dbo.Mst_Designation c,dbo.Mst_Department d,dbo.Mst_SalaryDetail e ,dbo.Mst_company f ,dbo.temp_empid  te         
   WHERE   a.desigid=c.desigid and a.deptid=d.deptid  and a.empid=b.empid and a.empid=e.empid and a.companyid=f.companyid  and a.empid=  te.empid        
   and [MonthNo] = @MonthNo And [YearNo] = @YearNo and a.EmpId=@empid and e.empid=@empid and b.empid=@empid and te.empid=@empid order by a.empcode            
            
  END            
   
    ";

                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), alterProcedureSql);
            }
            catch
            {
            }

            DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select e.*,EmailAddress from Temp_EmpId e inner join Mst_Employee b on  e.empid=b.empid");


            if (dt.Rows.Count > 0)
            {
                for (int k = 0; k < dt.Rows.Count; k++)
                {


                    DataTable dtmain = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Tran_PaidSalaryDetailPrint1sendmail", new System.Data.SqlClient.SqlParameter[] { new System.Data.SqlClient.SqlParameter("@MonthNo", Convert.ToInt32(Session["rptfrdt"].ToString())), new System.Data.SqlClient.SqlParameter("@YearNo", Convert.ToInt32(Session["rpttodt"].ToString())), new System.Data.SqlClient.SqlParameter("@empid", Convert.ToInt32(dt.Rows[k]["empid"].ToString())) });
                    ReportDataSource rdr = new ReportDataSource("MonthlySalaryStatementsDataSet", dtmain);

                    ReportViewer1.LocalReport.ReportPath = "SalaryReports/Monthly_PaySlip.rdlc";
                    ReportViewer1.LocalReport.DataSources.Add(rdr);

                    try
                    {

                        if (dt.Rows[k]["EmailAddress"].ToString().Trim() != "")
                        {

                            using (MailMessage mail = new MailMessage("payroll@mailer.example", dt.Rows[k]["EmailAddress"].ToString().Trim()))
                            {
                                mail.Subject = "Pay slip";
                                mail.Body = "Please find the attachments";

                                mail.Attachments.Add(new Attachment(ExportReportToPDF(Server.MapPath("~/Files/"), "Payslip.pdf")));

                                mail.IsBodyHtml = true;
                                SmtpClient smtp = new SmtpClient();
                                smtp.Host = "smtp.gmail.com";
                                NetworkCredential networkCred = new NetworkCredential();
                                networkCred.UserName = "payroll@mailer.example";
                                networkCred.Password = "<smtp-password>";
                                smtp.UseDefaultCredentials = true;
                                smtp.Credentials = networkCred;
                                smtp.Port = 587;
                                smtp.EnableSsl = true;
                                smtp.Send(mail);
                            }

                        }
                    }
                    catch
                    {
                        if (System.IO.File.Exists(Path.Combine(Server.MapPath("photo"), "Payslip.pdf")))
                        {
                            System.IO.File.Delete(Path.Combine(Server.MapPath("photo"), "Payslip.pdf"));
                        }

                        ReportViewer1.LocalReport.DataSources.Clear();
                        ReportViewer1.LocalReport.Refresh();
                    }

                    try
                    {

                        if (System.IO.File.Exists(Path.Combine(Server.MapPath("photo"), "Payslip.pdf")))
                        {
                            System.IO.File.Delete(Path.Combine(Server.MapPath("photo"), "Payslip.pdf"));
                        }
                    }
                    catch
                    {
                        ReportViewer1.LocalReport.DataSources.Clear();
                        ReportViewer1.LocalReport.Refresh();
                    }


                    ReportViewer1.LocalReport.DataSources.Clear();


                    ReportViewer1.LocalReport.Refresh();

                }

            }

        }

    }

    private string ExportReportToPDF(string path, string reportName)
    {

        Warning[] warnings;
        string[] streamids;
        string mimeType;
        string encoding;
        string extension;

        //Render the report
        byte[] bytes = ReportViewer1.LocalReport.Render(
           "PDF", null, out mimeType, out encoding, out extension,
           out streamids, out warnings);

        string fileName = Server.MapPath("~/Photo/") + reportName;
        using (FileStream fs = new FileStream(fileName, FileMode.Create))
        {
            fs.Write(bytes, 0, bytes.Length);

            fs.Close();
        }
        return fileName;
    }
   
}
