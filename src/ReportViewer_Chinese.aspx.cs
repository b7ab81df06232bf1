/*
 * Shows one report on this page, picked by the value in Session["ReportName"], on the first
 * request of a logged-in session. Most branches fill ReportViewer1 with a local RDLC file; two
 * branches instead stream an HTML table as an Excel download. Each branch gets a DataTable in one
 * of two ways: from a BusinessObject method, or from SQL text built here and run through
 * Database.ExecuteTextDataTable on the connection string in Session["con"]. It then binds that
 * table under the dataset name the RDLC file expects. The session carries every input: rptfrdt and
 * rpttodt hold dates in whatever text format each query assumes, or integers for the salary
 * reports; Year, FYear and TYear hold years; Branch_per and Company_per hold id lists. Many
 * queries join Temp_EmpId, so the employees listed there when the page loads decide which rows
 * appear.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using TelreVo;
using Microsoft.Reporting.WebForms;

public partial class ReportViewer_Chinese : System.Web.UI.Page
{
    /// <summary>
    /// Prepares a value for a single-quoted T-SQL literal by doubling each apostrophe, so "12'3"
    /// becomes "12''3" and the literal still ends where the surrounding query text expects. Callers
    /// add the enclosing quotes themselves. Every date that is pasted between quotes below passes
    /// through here first.
    /// </summary>
    private static string SqlText(string value)
    {
        // Null is tested before Replace because Replace is an instance call. A null returned from
        // here becomes empty text when concatenated, giving the literal '' in the query. An empty
        // string stays empty.
        return value == null ? value : value.Replace("'", "''");
    }

    /// <summary>
    /// Guards date parts and years that are pasted into SQL text, some of them without quotes. The
    /// value comes back unchanged only when each character is a digit. For example, "2024" passes
    /// and "2a" throws FormatException, which nothing on this page catches, so the request fails.
    /// An empty string has no character to reject and comes back empty. A null value makes the
    /// foreach throw NullReferenceException.
    /// </summary>
    private static string SqlDigits(string value)
    {
        foreach (char c in value)
        {
            // The range test accepts only the ASCII digits '0' to '9'. char.IsDigit would also
            // accept digits from other scripts, which this check rejects.
            if (c < '0' || c > '9')
            {
                throw new FormatException("Expected a numeric date part.");
            }
        }
        return value;
    }

    /// <summary>
    /// All report setup happens only when the request is not a postback, so the viewer is
    /// configured once each time the page is reached. The report branches are separate if
    /// statements rather than an else-if chain, so every key test runs in order, and each branch
    /// whose key matches does its work.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Turning off caching makes the browser ask the server again on each visit. The session is
        // therefore re-read, instead of a cached copy of an earlier report being shown.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            // Database.menutype is static state shared by every request. "H" gives ReportViewer13
            // the class container-fluid; any other value, null included, gives it container. This
            // runs before the login check, so it also runs on requests that are about to be
            // redirected.
            if (Database.menutype == "H")
            {
                ReportViewer13.Attributes.Add("class", "container-fluid");
            }
            else
            {
                ReportViewer13.Attributes.Add("class", "container");

            }

            // A missing uid means there is no signed-in session, so none of the report keys below
            // are trusted. Response.Redirect ends the request itself; the return makes the exit
            // explicit.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }

            #region "When Click On Department Report All Company Details come in coding" 
            // The session indexer returns object, so this == is the object overload: it compares
            // references with the interned literal, not string contents. Every branch below
            // selects its report the same way.
            if (Session["ReportName"] == "Department")
            {
                // Wrapping the table in a DataSet and then reading ds.Tables[0] hands the viewer
                // the same DataTable instance. The wrapper only gives the table an owning DataSet.
                // DataSet.Tables.Add throws ArgumentException if the table already belongs to
                // another DataSet.
                DataTable dt = TelreVo.BusinessObject.SelectMst_DepartmentPrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                // The first argument must equal the dataset name declared inside the RDLC file,
                // here DepartmentReport. If it differs, the viewer reports a missing data source
                // instance when it renders.
                ReportDataSource rdc = new ReportDataSource("DepartmentReport", ds.Tables[0]);
                // ReportPath is a relative path. The file it names, the data source name and the
                // columns of the table must all agree with the RDLC design. Each branch repeats
                // this sequence: set the path, add the source, refresh.
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/DepartmentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                // Department and the GPS branches set Visible explicitly. The other branches leave
                // the viewer at whatever visibility it already has.
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On Designation Report All Company Details come in coding" 
            if (Session["ReportName"] == "Desgnation")
            {
                // The print method takes no arguments, so this page passes no branch, company or
                // date filter to the designation list. The result is bound under DesigReport, the
                // name the RDLC declares.
                DataTable dt = TelreVo.BusinessObject.SelectMst_DesignationPrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DesigReport", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/DesigReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On Branch Report All Company Details come in coding" 
            if (Session["ReportName"] == "Branch")
            {
                // Branch_per holds a list of branch ids that the IN clause can take as is, such as
                // 1,3. If the key is missing, ToString throws NullReferenceException; the Employee
                // branch below checks for null first.
                string s=Session["Branch_per"].ToString();
                // An empty list becomes "0", because IN() with nothing inside is a SQL syntax
                // error. IN(0) parses and matches only a branch whose id is 0.
                if (s.Length <= 0)
                {
                    s = "0";
                }
                // The four selected columns are the fields ReportBranch.rdlc binds, and the rows
                // come back sorted by branch name.
                DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), " SELECT [Branch_Name],[Address],[PhoneNo],[EmailId]  "+
                                                                                          " FROM dbo.Mst_Branch  where BranchId in("+ s + ") Order by [Branch_Name]  ");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DataSetBranch", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/ReportBranch.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On Grade Report All Company Details come in coding" 
            if (Session["ReportName"] == "Grade")
            {
                // Grade has no filter argument either. The table goes to ReportGrade.rdlc under
                // DataSetGrade, and the selected columns must keep the names that file binds.
                DataTable dt = TelreVo.BusinessObject.SelectMst_GradePrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DataSetGrade", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/ReportGrade.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On Employment Type Report All Company Details come in coding" 
            if (Session["ReportName"] == "EmploymentType")
            {
                // The employment-type list comes from its print method with no arguments and binds
                // under DataSetEmploymentType.
                DataTable dt = TelreVo.BusinessObject.SelectMst_EmploymentTypePrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DataSetEmploymentType", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/ReportEmploymentType.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On ShiftReport  Report All Company Details come in coding" 
            if (Session["ReportName"] == "ShiftDetail")
            {
                // The shift list binds under DataSetShiftDetails. Apart from the method, the data
                // source name and the RDLC file, this block matches Grade and EmploymentType.
                DataTable dt = TelreVo.BusinessObject.SelectMst_ShiftPrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DataSetShiftDetails", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/ReportShiftDetails.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On Company Report All Company Details come in coding" 
            if (Session["ReportName"] == "Company")
            {
                 string str="";
                 // Company_per is an id list handled like Branch_per above: any non-empty value is
                 // used as is, and an empty one becomes "0" so the IN clause still parses. A
                 // missing key throws here, on the first ToString.
                 if (Session["Company_per"].ToString().Length > 0)
                 {
                     str = Session["Company_per"].ToString();
                 }
                 else
                 {
                     str="0";
                 }
                 // Sorted by company name. The columns include the registration-number fields that
                 // CompanyReport.rdlc prints beside name and address.
                 DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), " SELECT [CompanyName],[Description],[Address],[PhoneNo] ,[Vat_No],[Pf_No],[Tan_No],[Reg_No],[Esi_No],[Pan_No]  "+
                     " FROM dbo.Mst_Company  Where Companyid in(" + str + ")  Order by [CompanyName] ");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("CompanyReportDataset", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/CompanyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On Holidays Report All Company Details come in coding" 
            if (Session["ReportName"] == "Holiday")
            {
                // Holidays come from the print method with no date argument, so the holiday list
                // is not limited to a period by this page.
                DataTable dt = TelreVo.BusinessObject.SelectMst_HolidayPrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DataSetHoliDays", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/ReportHoliDays.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On LeaveType Report All Company Details come in coding" 
            if (Session["ReportName"] == "LeaveType")
            {
                // Leave types bind under DataSetLeaveType for ReportLeaveType.rdlc.
                DataTable dt = TelreVo.BusinessObject.SelectMst_LeaveTypePrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DataSetLeaveType", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/ReportLeaveType.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On Employee Report All Company Details come in coding" 
            if (Session["ReportName"] == "Employee")
            {
                string str = "";
                // The Employee branch handles a missing Branch_per without throwing. Null becomes
                // "0" and is also written back to the session, so later reads of Branch_per, for
                // example by the Branch report, find a string. An empty value also becomes "0",
                // but is not written back.
                if (Session["Branch_per"] != null)
                {
                    str = Session["Branch_per"].ToString();
                if (str.Length == 0)
                {
                    str = "0";
                }
                }
                else
                {
                str = "0";
                Session["Branch_per"] = "0";
                }
                // The comma-separated FROM list acts as inner joins. An employee is listed only
                // when company, department, designation, branch, office-time policy and shift rows
                // all exist for its ids; a missing one drops the employee. DateofJoin and
                // ShiftStartDate are converted with style 103 into dd/mm/yyyy text, so the report
                // receives strings, not datetime values.
                DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), "   select empname,FatherName,EmpCode,CardNo,convert(char(10),DateofJoin,103) as DateofJoin, "+
                                                                                                " convert(char(10),ShiftStartDate,103) as ShiftStartDate,  b.CompanyName,c.Dept_Name,d.Desig_Name,e.Branch_Name,f.OfficeTimePolicyName, "+
                                                                                                " g.ShiftName,a.ShiftType,g.FirstOffDay,g.SecondOffDayType,g.SecondOffDay,g.SecondWeekOffDays " +
                                                                                                " From dbo.mst_employee a,dbo.Mst_Company b,dbo.Mst_Department C,dbo.Mst_Designation d,dbo.Mst_Branch e,  "+
                                                                                                " dbo.Mst_EmpOfficeTime f,dbo.Mst_Shift g "+
                                                                                                " where a.CompanyId=b.CompanyId and a.DeptId =c.DeptId and a.DesigId=d.DesigId  and a.branchid=e.BranchId "+
                                                                                                " and a.OTimePoliceId =f.OTimePoliceId and a.shiftid=g.ShiftId and a.branchid in("+ str + ") order by EmpCode   ");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DataSetEmployeeReport", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/ReportEmployee.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On EmployeeTimePolicy Report All Company Details come in coding" 
            if (Session["ReportName"] == "Emptimepolicy")
            {
                // The time-policy table binds to ReporOfficeTimePolicy.rdlc under
                // DataSetOfficeTomePolicy. Both names are used exactly as the RDLC file declares
                // them.
                DataTable dt = TelreVo.BusinessObject.Selectmst_employeeTimePolicyPrint();
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DataSetOfficeTomePolicy", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/ReporOfficeTimePolicy.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

           #region "When Click On DailyPerformance Report All Comapny details come in Coding"
            if (Session["ReportName"] == "Dailyperfomence")
            {
                // Only rptfrdt is passed, as the raw session string. The expected date format is
                // whatever the BusinessObject method parses.
                DataTable dt = TelreVo.BusinessObject.Select_DailyPerformanceReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("ReportDailyperfomenceDs1", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/ReportDailyperfomence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On DailyAttendence  Report All Comapny details come in Coding"
            if (Session["ReportName"] == "DailyAttendence")
            {
                // The daily attendance report takes the same single date string as the daily
                // performance report, but uses its own method and RDLC.
                DataTable dt = TelreVo.BusinessObject.Select_DailyAttendenceReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DataSetDailyAttendence", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/ReportDailyAttendence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

           #region "When Click On NytShiftReportWithDate  Report All Comapny details come in Coding"
            if (Session["ReportName"] == "NytShiftReportWithDate")
            {
                
                    // The day is matched as text: dateoffice rendered in style 103 (dd/mm/yyyy,
                    // zero-padded) must equal rptfrdt exactly, so a value without leading zeros
                    // matches no rows. Style 108 cut to five characters keeps hh:mi; for example,
                    // 21:07:45 becomes 21:07. The constant 't' columns temp1 to temp6 fill fields
                    // the RDLC expects. DISTINCT removes identical rows the join repeats.
                    string str = "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,convert(char(10),IN1,103)as Datein,"+
                                  " convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,103)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, "+
                                  " 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d,"+
                                  " Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId "+
                                  " And e.Branchid=b1.BranchId And convert(varchar(10),t.dateoffice,103)='" + SqlText(Session["rptfrdt"].ToString()) + "' "+
                                  " order by e.empcode,e.cardno   " ;
 
                // Temp_EmpId is joined in the query above, so only employees currently listed
                // there appear in the night-shift rows.
                DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(),str);
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DailyNytReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/DailyNytReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

           #region "When Click On MNytShiftReportWithDate  Report All Comapny details come in Coding"
            if (Session["ReportName"] == "MNytShiftReportWithDate")
            {

                // For the range, dateoffice is rendered in style 101 and parsed back, which drops
                // its time. A row late on the last day therefore still falls within BETWEEN. The
                // bounds are parsed with style 101 as well, so rptfrdt and rpttodt are read as
                // mm/dd/yyyy here. Datein and DateOut, by contrast, are shown in style 120
                // (yyyy-mm-dd).
                string str = "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,  convert(char(10),IN1,120)as Datein,"+
                                " convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,120)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2,"+
                                " 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1"+
                                " Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId "+
                                " And e.Branchid=b1.BranchId And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString())  + "',101)  And  convert(datetime,'"+ SqlText(Session["rpttodt"].ToString())  +"',101) "+
                                "order by e.empcode,e.cardno   ";

                DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), str);
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                // This reuses the daily report's data source name. Its column list therefore
                // mirrors the daily query, with only the date style and the filter changed.
                ReportDataSource rdc = new ReportDataSource("DailyNytReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/MonthlyNytReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On MNytShiftReportWithDate1  Report All Comapny details come in Coding"
            if (Session["ReportName"] == "MNytShiftReportWithDate1")
            {

                // The quoted aliases become the header-row text of the exported grid, for example
                // 'Arrival Time'. Middle Name and Last Name are empty columns. ROW_NUMBER numbers
                // the rows 1, 2, 3 and so on in employee-code order.
                string str = "select  Distinct ROW_NUMBER() Over (Order by empcode) As [S.N.],e.empcode  'Emp ID',e.Empname as ' First Name' ,'' as 'Middle Name' ,'' as 'Last Name', "+
                             " convert(char(10),IN1,120) as 'Date Of Month',convert(char(5),IN1,108)as 'Arrival Time',convert(char(5),OUT2,108) as 'Departure Time',  "+
                             " dbo.convertTime(t.HOURSWORKED) AS 'Total working Hrs in a day' from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c,"+
                             " Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId "+
                             " And e.Branchid=b1.BranchId And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString())  + "',101)  And  convert(datetime,'"+ SqlText(Session["rpttodt"].ToString())  +"',101) "+
                             " order by e.empcode   ";

                    // This branch skips the viewer. A DataGrid created in code is bound to the
                    // table and rendered to an HTML string, which Excel opens because of the
                    // content type set below.
                    DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), str);
                    DataSet ds = new DataSet();
                    ds.Tables.Add(dt);
                    System.Web.UI.WebControls.DataGrid dgGrid = new System.Web.UI.WebControls.DataGrid();
                    dgGrid.DataSource = dt;
                    dgGrid.DataBind();

                    string attachment;

                    // DateTime.Now.Date becomes text in the server's culture, time part included.
                    // Removing "/" stops a date written with slashes from putting slashes into the
                    // file name.
                    attachment = "BooksList-" + DateTime.Now.Date + ".xls";
                    attachment = attachment.Replace("/", "");
                    // ClearContent drops anything already buffered, so the download holds only the
                    // style block and the table. Buffering keeps the output in memory until End
                    // sends it.
                    Response.ClearContent();
                    Response.Buffer = true;
                    Response.AddHeader("content-disposition", "attachment; filename=" + attachment);

                    Response.ContentType = "application/vnd.ms-excel";
                    this.EnableViewState = false;

                    System.IO.StringWriter tw = new System.IO.StringWriter();
                    System.Web.UI.HtmlTextWriter hw = new System.Web.UI.HtmlTextWriter(tw);

                    // Bold headers make the alias row stand out when Excel imports the HTML.
                    dgGrid.HeaderStyle.Font.Bold = true;


                    dgGrid.RenderControl(hw);

                    // The style block is written before the table so that Excel applies the dotted
                    // borders and centred cells while importing it.
                    Response.Write("<style> TABLE { border:dotted 1px #999; } TD { border:dotted 1px #D5D5D5; text-align:center } </style>");

                    Response.Write(tw.ToString());

                    // Response.End sends the buffer and stops the request with
                    // ThreadAbortException. The statement after it and every later branch do not
                    // run for this request.
                    Response.End();
                    dgGrid = null;
            }
            #endregion

            #region "When Click On DailyPresent Report All Comapny details come in Coding"
            if (Session["ReportName"] == "DailyPresent")
            {
                // DailyPresent calls the method whose name ends in 1, while dailyAbsent below
                // calls the one without. Each feeds its own RDLC under its own dataset name.
                DataTable dt = TelreVo.BusinessObject.Select_DailyAbsetismReportPrint1(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DataSetDailyPresent", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/ReportDailyPresent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

           #region "When Click On DailyAbsent Report All Comapny details come in Coding"
            if (Session["ReportName"] == "dailyAbsent")
            {
                // The absent report takes the same single date string and binds under
                // DailyAbsentReportDataSet.
                DataTable dt = TelreVo.BusinessObject.Select_DailyAbsetismReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DailyAbsentReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/DailyAbsentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

           #region "When Click On DailyPunhingreport Report All Comapny details come in Coding"
            if (Session["ReportName"] == "DailyPunhingreport")
            {
                // The day filter compares dateoffice in style 101 text (mm/dd/yyyy) with the
                // trimmed rptfrdt, so the session value must have exactly that form.
                // Right(CONVERT(VARCHAR(5),x,108),7) returns hh:mi, because Right of 7 on a
                // five-character string returns all five. Punch1 to punch4 are aliased temp1 to
                // temp4, and the later punches keep their own names.
                DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString().Trim(), "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,"+
                "Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime], Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], "+
                "Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks], Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], "+
                "dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], "+
                "Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay], Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, "+
                "convert(varchar,ta.dateoffice,103) as PerformanceDate, Ta.LEAVECODE as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as CompanyName,"+
                "dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as Branch_Name, "+
                "Ta.LUNCHLATEARRIVAL,ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED,des.Desig_name,"+
                "Right(CONVERT(VARCHAR(5),Ta.punch1,108),7)    as temp1,Right(CONVERT(VARCHAR(5),Ta.punch2,108),7)    as temp2,Right(CONVERT(VARCHAR(5),ta.punch3,108),7)    as temp3,Right(CONVERT(VARCHAR(5),Ta.punch4,108),7)    as temp4,"+
                "Right(CONVERT(VARCHAR(5),Ta.Punch5,108),7) as punch5,Right(CONVERT(VARCHAR(5),Ta.Punch6,108),7) as punch6,Right(CONVERT(VARCHAR(5),Ta.Punch7,108),7) as punch7,Right(CONVERT(VARCHAR(5),Ta.Punch8,108),7) as punch8,Right(CONVERT(VARCHAR(5),Ta.Punch9,108),7) as punch9,Right(CONVERT(VARCHAR(5),Ta.Punch10,108),7) as punch10,Right(CONVERT(VARCHAR(5),Ta.Punch11,108),7) as punch11,"+
                "Right(CONVERT(VARCHAR(5),Ta.Punch12,108),7) as punch12,Right(CONVERT(VARCHAR(5),Ta.Punch13,108),7) as punch13,Right(CONVERT(VARCHAR(5),Ta.Punch14,108),7) as punch14,Right(CONVERT(VARCHAR(5),Ta.Punch15,108),7) as punch15,Right(CONVERT(VARCHAR(5),Ta.Punch16,108),7) as punch16,Right(CONVERT(VARCHAR(5),Ta.Punch17,108),7) as punch17,Right(CONVERT(VARCHAR(5),Ta.Punch18,108),7) as punch18 "+

                "FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,dbo.Mst_Designation des,dbo.Temp_EmpId e where  "+
                "me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId and des.desigid=me.desigid "+
                "and convert(varchar(10),ta.dateoffice,101)='" + SqlText(Session["rptfrdt"].ToString().Trim()) + "'");

                // timeloss in the query above subtracts the scheduled lunch minutes from the lunch
                // actually taken. OUT1 at 13:00 and IN2 at 13:45 give 45; a 13:00 to 13:30
                // schedule gives 30; so 15 minutes reach dbo.convertTime. Manual joins four flags
                // with commas. Under SQL Server's default null concatenation, a single NULL flag
                // makes the whole Manual value NULL.
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("AllinOutDataSet2", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/AllInoutReportNew.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

           #region "When Click On MonthlyPunhingreport Report All Comapny details come in Coding"
            if (Session["ReportName"] == "MonthlyPunhingreport")
            {

                string frmdate = "";
                // The substrings at 3, 0 and 6 reorder a ten-character value AA/BB/CCCC into
                // BB/AA/CCCC. Each piece must be all digits or SqlDigits throws FormatException. A
                // value shorter than ten characters makes Substring throw
                // ArgumentOutOfRangeException.
                frmdate =  SqlDigits(Session["rptfrdt"].ToString().Substring(3,2)) + "/"+
                           SqlDigits(Session["rptfrdt"].ToString().Substring(0,2)) + "/"+
                           SqlDigits(Session["rptfrdt"].ToString().Substring(6,4));

                string todate = "";
                // todate is rebuilt from rpttodt with the same reordering and the same digit
                // checks as frmdate.
                todate =  SqlDigits(Session["rpttodt"].ToString().Substring(3,2)) + "/"+
                           SqlDigits(Session["rpttodt"].ToString().Substring(0,2)) + "/"+
                           SqlDigits(Session["rpttodt"].ToString().Substring(6,4));
                

                // frmdate and todate do not filter anything here. They are written as constant
                // text into the OTAmount and timeloss columns, so every row carries the period
                // bounds and the monthly RDLC reads them from those field names. The actual range
                // filter uses rptfrdt and rpttodt in style 101, and the rows are ordered by
                // dateoffice.
                DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString().Trim(), "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift," +
                "Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime], Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], " +
                "Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks], Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], " +
                "dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], " +
                "'" + todate + "' AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay], Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, " +
                "convert(varchar,ta.dateoffice,103) as PerformanceDate, Ta.LEAVECODE as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as CompanyName," +
                "'" + frmdate + "' as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as Branch_Name, " +
                "Ta.LUNCHLATEARRIVAL,ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED,des.Desig_name," +
                "Right(CONVERT(VARCHAR(5),Ta.punch1,108),7)    as temp1,Right(CONVERT(VARCHAR(5),Ta.punch2,108),7)    as temp2,Right(CONVERT(VARCHAR(5),ta.punch3,108),7)    as temp3,Right(CONVERT(VARCHAR(5),Ta.punch4,108),7)    as temp4," +
                "Right(CONVERT(VARCHAR(5),Ta.Punch5,108),7) as punch5,Right(CONVERT(VARCHAR(5),Ta.Punch6,108),7) as punch6,Right(CONVERT(VARCHAR(5),Ta.Punch7,108),7) as punch7,Right(CONVERT(VARCHAR(5),Ta.Punch8,108),7) as punch8,Right(CONVERT(VARCHAR(5),Ta.Punch9,108),7) as punch9,Right(CONVERT(VARCHAR(5),Ta.Punch10,108),7) as punch10,Right(CONVERT(VARCHAR(5),Ta.Punch11,108),7) as punch11," +
                "Right(CONVERT(VARCHAR(5),Ta.Punch12,108),7) as punch12,Right(CONVERT(VARCHAR(5),Ta.Punch13,108),7) as punch13,Right(CONVERT(VARCHAR(5),Ta.Punch14,108),7) as punch14,Right(CONVERT(VARCHAR(5),Ta.Punch15,108),7) as punch15,Right(CONVERT(VARCHAR(5),Ta.Punch16,108),7) as punch16,Right(CONVERT(VARCHAR(5),Ta.Punch17,108),7) as punch17,Right(CONVERT(VARCHAR(5),Ta.Punch18,108),7) as punch18 " +

                "FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,dbo.Mst_Designation des,dbo.Temp_EmpId e where  " +
                "me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId and des.desigid=me.desigid " +
                "and convert(datetime,convert(varchar(10),ta.dateoffice,101),101) between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString().Trim()) + "',101)  and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)"+
                "  order by  dateoffice");

                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                // This reuses AllinOutDataSet2 from the daily punching branch. Both queries
                // therefore keep the same column names and differ only in the RDLC file and in
                // what the two reused columns hold.
                ReportDataSource rdc = new ReportDataSource("AllinOutDataSet2", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/AllInoutReportNewMonthly.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

           #region "When Click On Accessreportwithlocation Report All Comapny details come in Coding"
            if (Session["ReportName"] == "Accessreportwithlocation")
            {
                // Raw punches are linked to employees by card number and to mst_machineType1 by
                // machine number. A punch from a machine not listed there, or a card no employee
                // carries, is left out. The Location column is the employee's branch name. Rows
                // are sorted by employee code and then by punch time.
                string str = "select  t.MachineNo,Branch_name as Location,Empcode,empname as EmployeeName,convert(char(10),punchdatetime,103) as 'Visit-Date',convert(char(5),punchdatetime,108) as 'Visit-Time' "+
                            "from  tran_machinerawpunch t , mst_employee e, mst_machineType1 m ,mst_branch B where t.cardno=e.cardno and e.branchid=B.branchid "+
                           " And  m.machineno=t.machineno and  convert(datetime,convert(varchar(10),punchdatetime,101),101)  Between  convert(datetime,'"+ SqlText(Session["rptfrdt"].ToString())+ "',101) And   convert(datetime,'"+ SqlText(Session["rpttodt"].ToString())+"',101) Order by Empcode , punchdatetime" ;

                // Unlike most branches, the connection string is trimmed here, as in the punching
                // branches, before it is passed on.
                DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString().Trim(), str);

                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DailypunchingDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/AccessReportwithlocation.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

           #region "When Click On DailyOverTime Report All Comapny details come in Coding"
            if (Session["ReportName"] == "DailyOverTime")
            {
                // DailyOverTime and Dailyovertimesummay call the same method with the same date.
                // Both reports see the same rows and differ only in RDLC file and data source
                // name.
                DataTable dt = TelreVo.BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DataSetDaily_ot_Time", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/ReportDaily_ot_Time.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On Dailyovertimesummay Report All Comapny details come in Coding"
            if (Session["ReportName"] == "Dailyovertimesummay")
            {
                // The summary layout reads the same overtime table as the detail report above,
                // under DataSetDailyOT.
                DataTable dt = TelreVo.BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DataSetDailyOT", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/ReportDailyOTSummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On DailyDepartmentwisesummary Report All Comapny details come in Coding"
            if (Session["ReportName"] == "DailyDepartmentwisesummary")
            {
                // The department-wise summary takes one date and binds under
                // DataSetDailyDepartmentwisesummary.
                DataTable dt = TelreVo.BusinessObject.Select_DailyDeptwiseReportPrint(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DataSetDailyDepartmentwisesummary", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/ReportDailyDepartmentwisesummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

           #region "When Click On DailyLateArrival Report All Comapny details come in Coding"
            if (Session["ReportName"] == "DailyLateArrival")
            {
                // The late-arrival list is produced from the single day in rptfrdt.
                DataTable dt = TelreVo.BusinessObject.Select_DailyLateArrival(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DataSetDailyLateArrival", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/ReportDailyLateArrival.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On DailyEarlyDeparture Report All Comapny details come in Coding"
            if (Session["ReportName"] == "DailyEarlyDeparture")
            {
                // The early-departure list is produced from the single day in rptfrdt and bound
                // under DataSetDailyEarlyDeparture.
                DataTable dt = TelreVo.BusinessObject.Select_DailyEarlyDeparture(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DataSetDailyEarlyDeparture", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/ReportDailyEarlyDeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On DailyEarlyDeparture new file Report All Comapny details come in Coding"
            if (Session["ReportName"] == "DailyEarlyDeparture")
            {
                DataTable dt = TelreVo.BusinessObject.Select_DailyEarlyDeparture(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DataSetDailyEarlyDeparture", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/ReportDailyEarlyDeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On AllIn_OutReport new file Report All Comapny details come in Coding"
            if (Session["ReportName"] == "AllIn_OutReport")
            {
                // A stored procedure is run by sending its name and one quoted argument as a text
                // batch. The argument is the escaped rptfrdt, so the procedure's own parameter
                // conversion decides which date forms it accepts.
                DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), "Seelct_In_Out_Table_Print  '"+ SqlText(Session["rptfrdt"].ToString()) +"'");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DailyAll_InOutReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/DailyAll_InOutReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On OutDutyReport new file Report All Comapny details come in Coding"
            if (Session["ReportName"] == "OutDutyReport")
            {
               // rptfrdt is passed as both ends of the range to cover a single day. The third
               // argument, 3, is the only difference from the Tea call below, which passes 1.
               // ReportDataSource accepts the DataTable directly, so no DataSet wrapper is needed.
               DataTable dt = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 3);
               ReportDataSource rdc = new ReportDataSource("TeaDailyReportDataSet", dt);
               ReportViewer1.LocalReport.ReportPath = "Report_Chinese/OutDutyDailyReport.rdlc";
               ReportViewer1.LocalReport.DataSources.Add(rdc);
               ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On LunchReport   Report All Comapny details come in Coding"
            if (Session["ReportName"] == "LunchReport")
            {
                // HttpContext.Current.Session is the same session the page's Session property
                // returns during this request.
                string str = System.Web.HttpContext.Current.Session["con"].ToString();

                // Rows come from BreakDetails for the one day whose style 101 text equals rptfrdt.
                // Both the fromDate and todate columns are filled with rptfrdt, which puts the
                // same day in both period fields of the report. The constant t1 to t5 columns fill
                // spare report fields.
                DataTable dt = Database.ExecuteTextDataTable(str, "select Empname,e.empid,e.cardno,e.empname,b.shiftcode,branch_name,companyname,dept_name,desig_name "+
                             " ,convert(char(10),dateoffice,103) as dateoffice, '" + SqlText(Session["rptfrdt"].ToString()) + "' as fromDate," +
                             " '" + SqlText(Session["rptfrdt"].ToString()) + "' as todate,CONVERT(char(5),Break1in,108) as Break1in," +
                             " CONVERT(char(5),Break1out,108) as Break1out,CONVERT(char(5),Break2in,108) as Brach2in," +
                             " CONVERT(char(5),Break2out,108) as Break1out,SUBSTRING(CONVERT(VARCHAR(20),(Break1out - Break1in),120),12,5)AS dur1," +
                             " SUBSTRING(CONVERT(VARCHAR(20),(Break2out - Break2in),120),12,5)AS dur2,'t1' as t1,"+
                             " 't2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 " +
                             " from BreakDetails  b , mst_employee e ,temp_empid t,mst_department dept,mst_designation des,"+
                             " mst_company c,mst_branch b1 where e.empid=b.empid   and t.empid=e.empid"+
                             " and e.deptid=dept.deptid and e.desigid=des.desigid and e.companyid=c.companyid"+
                             " and e.branchid=b1.branchid and convert(char(10),dateoffice,101)='" + SqlText(Session["rptfrdt"].ToString()) + "'");
                             
                
                // dur1 and dur2 above subtract two datetimes, giving a datetime offset from SQL
                // Server's base date. Style 120 renders it as yyyy-mm-dd hh:mi:ss, and SUBSTRING
                // from position 12 for five characters keeps hh:mi. Break1in at 10:00 and
                // Break1out at 10:15 give 00:15. A gap of a day or more loses its day count, and a
                // NULL end time gives NULL.
                ReportDataSource rdc = new ReportDataSource("NewBreakWiseReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/NewBreakWiseReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion
            
             #region "When Click On TeaReport   Report All Comapny details come in Coding"
            if (Session["ReportName"] == "TearReport")
            {
                // The same range method as OutDutyReport, with the argument 1 and a one-day range,
                // bound under the shared name TeaDailyReportDataSet.
                DataTable dt = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 1);
                ReportDataSource rdc = new ReportDataSource("TeaDailyReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/TeaDailyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

           #region "When Click On MonthlyTeaReport new file Report All Comapny details come in Coding"
            if (Session["ReportName"] == "MonthlyTeaReport")
            {
                // For the monthly tea report, rpttodt replaces the repeated rptfrdt, so the method
                // covers the full chosen range.
                DataTable dt = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 1);
                ReportDataSource rdc = new ReportDataSource("TeaDailyReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/TeaMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On MonthlyOutDutyReport new file Report All Comapny details come in Coding"
            if (Session["ReportName"] == "MonthlyOutDutyReport")
            {
                // Monthly out-duty uses argument 3 over the rptfrdt to rpttodt range. All four
                // break-summary branches share one data source name, so their RDLC files declare
                // the same dataset.
                DataTable dt = TelreVo.BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 3);
                ReportDataSource rdc = new ReportDataSource("TeaDailyReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/OutDutyMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

           #region "When Click On MonthlyLunchReport  Report All Comapny details come in Coding"
            if (Session["ReportName"] == "MonthlyLunchReport")
            {
                string str = System.Web.HttpContext.Current.Session["con"].ToString();

                // This query matches the daily lunch query except for the filter. dateoffice is
                // stripped of its time in style 101 and checked BETWEEN the two session dates,
                // read as mm/dd/yyyy, and rows are ordered by day. The todate column still carries
                // rptfrdt.
                DataTable dt = Database.ExecuteTextDataTable(str, "select Empname,e.empid,e.cardno,e.empname,b.shiftcode,branch_name,companyname,dept_name,desig_name" +
                             " ,convert(char(10),dateoffice,103) as dateoffice, '" + SqlText(Session["rptfrdt"].ToString()) + "' as fromDate," +
                             " '" + SqlText(Session["rptfrdt"].ToString()) + "' as todate,CONVERT(char(5),Break1in,108) as Break1in," +
                             " CONVERT(char(5),Break1out,108) as Break1out,CONVERT(char(5),Break2in,108) as Brach2in," +
                             " CONVERT(char(5),Break2out,108) as Break1out,SUBSTRING(CONVERT(VARCHAR(20),(Break1out - Break1in),120),12,5)AS dur1," +
                             " SUBSTRING(CONVERT(VARCHAR(20),(Break2out - Break2in),120),12,5)AS dur2,'t1' as t1," +
                             " 't2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 " +
                             " from BreakDetails  b , mst_employee e ,temp_empid t,mst_department dept,mst_designation des," +
                             " mst_company c,mst_branch b1 where e.empid=b.empid   and t.empid=e.empid" +
                             " and e.deptid=dept.deptid and e.desigid=des.desigid and e.companyid=c.companyid" +
                             " and e.branchid=b1.branchid and convert(datetime,convert(char(10),dateoffice,101),101) BETWEEN convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)  AND convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101) ORDER BY  dateoffice");

                ReportDataSource rdc = new ReportDataSource("NewBreakWiseReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/monthlyNewBreakWiseReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

           #region "When Click On DailymanualPunch Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "Dailymanualpunch")
            {
                // The daily manual-punch view reuses the monthly method and RDLC, passing rptfrdt
                // as both bounds to make a one-day range.
                DataTable dt = TelreVo.BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                ReportDataSource rdc = new ReportDataSource("MonthlyManualPunchDs", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/MonthlyManualPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

           #region "When Click On DailyManualrawData Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "DailyManualrawData")
            {
               
                // The raw machine punches for one day are fetched with rptfrdt used as both range
                // ends.
                DataTable dt = TelreVo.BusinessObject.Select_DailyMachinePunch (Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DailyMachinePunchDs", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/ReportDailyMachinePunch.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
           #endregion

            #region "When Click On DailyMissPunch Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "DailyMissPunch")
            {
                
                // Missing punches take only the single date and bind under DailyMissingPunchDs.
                DataTable dt = TelreVo.BusinessObject.Select_DailyMissPunch(Session["rptfrdt"].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("DailyMissingPunchDs", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/DailyMissingPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

             #region "When Click On Monthlymainattendence Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "Monthlymainattendence")
            {
                // Substrings at 5, 8 and 0 reorder a value laid out as CCCC-BB-AA into BB/AA/CCCC,
                // the mm/dd/yyyy order that style 101 parses below. The separator characters in
                // the session value are skipped, not checked. The year filter later also takes the
                // first four characters as digits. A value shorter than ten characters throws
                // ArgumentOutOfRangeException.
                string frmdate = Session["rptfrdt"].ToString().Substring(5, 2) + "/" +
                       Session["rptfrdt"].ToString().Substring(8, 2) + "/" +
                       Session["rptfrdt"].ToString().Substring(0, 4);

                string  todate="";

                // rpttodt is reordered the same way. Both results are escaped before use, both in
                // the filter and as the temp1 and temp2 columns that carry the period into the
                // report.
                todate = Session["rpttodt"].ToString().Substring(5, 2) + "/" +
                       Session["rpttodt"].ToString().Substring(8, 2) + "/" +
                           Session["rpttodt"].ToString().Substring(0, 4);

                string str = System.Web.HttpContext.Current.Session["con"].ToString();

                // Besides the day range, year(dateoffice) must lie between the digit-checked first
                // four characters of the two session values. TotalEmp repeats the count of
                // Temp_EmpId rows on every row. Day and the three-letter weekday name give the
                // RDLC a column per day. Rows are ordered by employee and then by date.
                DataTable dt = Database.ExecuteTextDataTable(str, "SELECT   me.EmpCode   AS PayCode,me.Empname, dept.Dept_name, ta.presentvalue,Ta.OTDuration as OverTime, ta.absentvalue,ta.leaveValue as Leave,Ta.SHIFTATTENDED AS Shift,ta.HoursWorked as Hours_Worked,Holiday_Value as Holiday, Wo_Value as WO,Right(CONVERT(VARCHAR(20),Ta.SHIFTSTARTTIME,100),7) AS [ShiftStartTime],  "
  + " convert(char(5), Ta.IN1,108) AS [InTime],  Ta.OUT2 AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],BSalary,Ta.STATUS AS Status,  dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival],Ta.LATEARRIVAL as [Clatearrival], dbo.convertTime(Ta.OTDURATION) AS [OTDuration1],ta.otduration as [cotduration],Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival],Ta.EARLYARRIVAL  as [earlyarrival1],dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], "
  + " ta.earlydeparture as [cearlydeparture],dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLunchHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], "
  + " Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],  ta.dateoffice  as PerformanceDate, Ta.LEAVECODE as Leave1 , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,dbo.convertTime(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME)) as BreakTime,dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, Ta.LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL,"
  + " ta.LEAVEVALUE as Cleave,ta.ABSENTVALUE as CAbsent,ta.presentvalue as Cpresent,(select count(*) from  Temp_EmpId) as TotalEmp , Day(dateoffice) as Days,isnull(Right(CONVERT(VARCHAR(5),Ta.IN1,108),7),'') AS [InTime1] , convert(char(5), Ta.OUT2,108) AS OutTime1,Branch_Name ,c.CompanyNAme,c.address as CompanyAddress,convert(char(10),'" + SqlText(frmdate) + "',103) as temp1,convert(char(10),'" + SqlText(todate) + "',103) as temp2,left(DATENAME(dw,dateoffice),3)  as temp3,'t1' as temp4,'t1' as temp5,'t1' as temp6 FROM dbo.Tran_Attendance AS Ta , dbo.Mst_Employee AS me, dbo.Mst_Department DEPT,Temp_EmpId as e, Mst_Branch as  b,Mst_Company as c "
                + " WHERE me.empid =ta.empid and  me.empid =e.empid and me.deptid =dept.deptid and  convert(datetime,convert(varchar,ta.dateoffice,101),101) between convert(datetime,'" + SqlText(frmdate) + "',101) and  convert(datetime,'" + SqlText(todate) + "',101) "
                + " And  me.Branchid=b.branchID And me.CompanyId=c.CompanyID  and  year(dateoffice) between " + SqlDigits(Session["rptfrdt"].ToString().Substring(0, 4)) + " and " + SqlDigits(Session["rpttodt"].ToString().Substring(0, 4))+ " order By me.empid,ta.dateoffice  ");

                ReportDataSource rdc = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/MonthlyAttendanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
            }
            #endregion

            #region "When Click On Monthlymainperformence Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "Monthlymainperformence")
            {
                // The sub-attendance print method fills several layouts.
                // MonthlyPerformanceReportDataSet is bound here, and the same table shape serves
                // the vertical, Form25 and overtime-summary files below.
                DataTable dt = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rdc = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/MonthlyPerformanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On RdVerticalPerformance Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "RdVerticalPerformance")
            {
                // Same call and same data source name as the monthly performance branch. Only the
                // RDLC file changes, to a vertical layout.
                DataTable dt = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rdc = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/VerticalMonthlyPerformanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

              #region "When Click On Monthlymainperformence new file Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "Monthlymainperformencenewfile")
            {
                // A separate method with its own dataset name feeds this layout. Its column set
                // can therefore differ from MonthlyPerformanceReportDataSet.
                DataTable dt = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrintBravonia(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rdc = new ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDataset", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/Select_MonthlySubPerformanceReport_Bravonia.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

           #region "When Click On Monthlymainperformence new file Single Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "MonthlymainperformencenewfileSingle")
            {
                // The single-employee variant binds under another dataset name, so its RDLC
                // declares that name rather than the one used just above.
                DataTable dt = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrintBravoniaSingle(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rdc = new ReportDataSource("Select_MonthlySubPerformanceReport_BravoniaDD", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/Select_MonthlySubPerformanceReport_BravoniaNNSingle.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

           #region "When Click On Monthly25form Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "Monthlyform25")
            {
                // Form25.rdlc reads the same monthly sub-attendance table under
                // MonthlyPerformanceReportDataSet.
                DataTable dt = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rdc = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/Form25.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On Monthlymainovertimesummary Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "Monthlymainovertimesummary")
            {
                // The overtime summary layout is again bound to the monthly sub-attendance table,
                // for the rptfrdt to rpttodt range.
                DataTable dt = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rdc = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/MonthlyPerformanceotReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On E-StatffWorkingDurationReport Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "E-StatffWorkingDurationreport")
            {
                // The third argument, "2", is all that separates this call from the W-Statff
                // branch, which passes "1". Both branches render the same RDLC file.
                DataTable dt = TelreVo.BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), "2");
                ReportDataSource rdc = new ReportDataSource("ReportSubMonthlyperformenceDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/Report_exe_Staff_monthlyperformence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On W-StatffWorkingDurationReport Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "W-StatffWorkingDurationreport")
            {
                // Same method, dataset name and RDLC as the E-Statff branch, with "1" as the third
                // argument.
                DataTable dt = TelreVo.BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), "1");
                ReportDataSource rdc = new ReportDataSource("ReportSubMonthlyperformenceDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/Report_exe_Staff_monthlyperformence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On Monthlymainpresentreport Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "monthlymainpresentreport")
            {
                DataTable dt = TelreVo.BusinessObject.Select_MonthlyPersentReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                // The table is renamed before binding. The viewer matches data by the
                // ReportDataSource name given next, not by TableName.
                dt.TableName = "ss";
                ReportDataSource rdc = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/ReportMonthlyPresent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On Monthlymainabsentreport Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "monthlymainabsentreport")
            {
                DataTable dt = TelreVo.BusinessObject.Select_MonthlyAbsentReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                // The monthly absent table gets the same rename and binds under the name the
                // present report uses, with its own RDLC.
                dt.TableName = "ss";
                ReportDataSource rdc = new ReportDataSource("MonthlyPerformanceReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/ReportMonthlyAbsent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On Monthlymainearlydeparture new file Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "Monthlymainearlydeparture")
            {
                // Early departures over the session range bind under
                // ReportsubmonthlyearlydepartureDataSet.
                DataTable dt = TelreVo.BusinessObject.Select_MonthlyEarlydeparture(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rdc = new ReportDataSource("ReportsubmonthlyearlydepartureDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/Reportsubmonthlyearlydeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On Monthlymainlatearrival Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "monthlymainlatearrival")
            {
                // Late arrivals over the session range bind under
                // ReportsubmonthlylatearrivalDataSet.
                DataTable dt = TelreVo.BusinessObject.Select_latearrival(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rdc = new ReportDataSource("ReportsubmonthlylatearrivalDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/Reportsubmonthlylatearrival.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On OptEmpwisepresent in Excel Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "OptEmpwiseinExcel")
            {
                string fromdate = "";
                string todate = "";
                string str = System.Web.HttpContext.Current.Session["con"].ToString();
                // Removing "/" turns a value laid out as yyyy/MM/dd into yyyyMMdd, the style 112
                // text that dateoffice is compared against below. A value in any other order never
                // matches.
                fromdate = Session["rptfrdt"].ToString().Replace("/","");
                // todate is also taken from rptfrdt, so the BETWEEN below covers that single day.
                todate = Session["rptfrdt"].ToString().Replace("/", "");

                string[] SQlstring = new string[5];
                // Status is written out as Present for 'P' and as Absent for any other code. The
                // quoted aliases become the grid's header row in the exported sheet.
                SQlstring[0] = "SELECT   convert(varchar,ta.dateoffice,103) as Date, me.EmpCode AS 'Employee Code',  "+
					"me.EmpName AS 'Employee Name',dept_name as Department ,convert(char(3),Ta.SHIFTATTENDED) AS Shift,  "+
                    "Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime],dbo.convertTime(Ta.HOURSWORKED) AS Duration,"+
                    "dbo.convertTime(Ta.LATEARRIVAL) AS 'Late By', dbo.convertTime(Ta.EARLYDEPARTURE) as 'Early By',CASE WHEN ta.Status='P' THEN 'Present' ELSE 'Absent' END  as Status ,dbo.convertTime(Ta.OTDURATION) AS Overtime "+
                    "FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e  where  "+
                    " me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between '"+ SqlText(fromdate) + "' and '"+ SqlText(todate) +"' " ;

                    // Only the first element of the five-slot array is filled and run.
                    DataTable dt = Database.ExecuteTextDataTable(str, SQlstring[0].ToString());
                    DataSet ds = new DataSet();
                    // With no rows, nothing is written and End is not called. The page then
                    // renders normally with ReportViewer1 left unconfigured by this branch.
                    if (dt.Rows.Count > 0)
                    {
                        string FileName = "EmployeeLIst.xls";
                       
                        System.IO.StringWriter tw = new System.IO.StringWriter();
                        System.Web.UI.HtmlTextWriter hw = new System.Web.UI.HtmlTextWriter(tw);
                        System.Web.UI.WebControls.DataGrid dgGrid = new System.Web.UI.WebControls.DataGrid();
                        dgGrid.DataSource = dt;
                        dgGrid.DataBind();
                        // The grid is rendered to a string before the headers are set, and that
                        // string is the whole body sent to the client.
                        dgGrid.RenderControl(hw);

                        Response.ContentType = "application/vnd.ms-excel";
                        Response.AppendHeader("Content-Disposition", "attachment; filename=" + FileName);
                        this.EnableViewState = false;
                        Response.Write(tw.ToString());
                        // End stops the request here, so no later branch runs once the sheet has
                        // been written.
                        Response.End();
                    }
            }
            #endregion

            #region "When Click On DailyEmpDateWiseSummary Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "DailyEmpDateWiseSummary")
            {
                string fromdate = "";
                string todate = "";
                string str = System.Web.HttpContext.Current.Session["con"].ToString();
                // fromdate and todate are both derived from rptfrdt, as in the Excel branch above,
                // so this report also covers one day compared in yyyyMMdd form.
                fromdate = Session["rptfrdt"].ToString().Replace("/","");
                todate = Session["rptfrdt"].ToString().Replace("/", "");

                string[] SQlstring = new string[5];
                // Several aliases carry other data under field names the RDLC already has: Leave
                // holds the company id, BreakTime the company name and LUNCHEARLYDEPARTURE the
                // branch name. OTDuration is wrapped in isnull, so a missing value becomes 0.
                SQlstring[0] = "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,"+
                "Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime],"+
                "   Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],"+
                "Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],"+
                "   Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival],"+
                "dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture],"+
                "   dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],isnull(Ta.OTDURATION,0) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], "+
                "dbo.convertTime(Ta.OSDURATION) AS [OverStay],"+
                "    Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, "+
                "convert(varchar,ta.dateoffice,103) as PerformanceDate,"+
                "  me.companyId as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as BreakTime,"+
                "  dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL,"+
                "  ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED  "+
                " FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e  where "+ 
                " me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId "+ 
                " and convert(varchar(10),dateoffice,112) between '" + SqlText(fromdate) + "' and '" + SqlText(todate) + "' " ;

                DataTable dt = Database.ExecuteTextDataTable(str, SQlstring[0].ToString());
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                // Binding under ReportDailyperfomenceDs1 lets MonthlyDateWiseSummary.rdlc use the
                // dataset name of the daily performance report.
                ReportDataSource rdc = new ReportDataSource("ReportDailyperfomenceDs1", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/MonthlyDateWiseSummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On MonthlyOvertimeReport  Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "MonthlyOvertimeReport")
            {
                // Monthly overtime rows for the session range bind under MonthlyOvertimeDataSet.
                DataTable dt = TelreVo.BusinessObject.Select_monthlyovertimeReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rdc = new ReportDataSource("MonthlyOvertimeDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/MonthlyOvertimeReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region MonthlyMissPunch
            if (Session["ReportName"] == "MonthlyMissPunch")
            {
                // Missing punches over the range bind under MonthyMissPunchDs, spelled as its RDLC
                // declares it.
                DataTable dt = TelreVo.BusinessObject.Select_MonthlyMissPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rdc = new ReportDataSource("MonthyMissPunchDs", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/MonthyMissPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
           #endregion

            #region "When Click On MonthlyManualPunch  Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "MonthlyManualPunch")
            {
                // The same method and RDLC as the daily manual-punch branch, now with the true end
                // of the range.
                DataTable dt = TelreVo.BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rdc = new ReportDataSource("MonthlyManualPunchDs", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/MonthlyManualPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On MonthlyMachinePunch  Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "MonthlyMachinePunch")
            {
                string str = System.Web.HttpContext.Current.Session["con"].ToString();
                
                // Employees are limited through an IN subquery on Temp_EmpId and matched to
                // punches by card number. PunchDate is dd/mm/yyyy text and P_Day the hh:mi of the
                // punch. The range is read as mm/dd/yyyy, with the time of punchdatetime dropped
                // before comparing. Rows are ordered by punch time.
                DataTable dt = Database.ExecuteTextDataTable(str, "Select ta.Tran_MachineRawPunchId,b.EmpName,b.CardNo,convert(varchar,ta.punchdatetime,103) as [PunchDate],convert(varchar(5),ta.punchdatetime,108)  as P_Day ," +
                    "  ta.isManual,b.EmpCode as Paycode,ta.MachineNo  From Tran_MachineRawPunch ta ,Mst_Employee b where  b.empid in(select empid from Temp_EmpId) and  b.cardno=ta.cardno " +
                    " and convert(datetime,convert(varchar,ta.punchdatetime,101),101)  between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)   and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)   Order By  ta.punchdatetime  ");
                
                ReportDataSource rdc = new ReportDataSource("MonthlyMachinePunchDs", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/MonthlyMachinePunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }

            #endregion

             #region "When Click On Select_LeaveDetail new file  Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "Select_LeaveDetail")
            {
                // Daily leave detail passes rptfrdt twice, making a one-day range.
                DataTable dt = TelreVo.BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());
                ReportDataSource rdc = new ReportDataSource("Select_LeaveDetailReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/Select_LeaveDetailReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

             #region "When Click On RdMonthlyLeaveDetails new file  Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "RdMonthlyLeaveDetails")
            {
                // The monthly version passes the real range and uses a separate RDLC under the
                // same dataset name.
                DataTable dt = TelreVo.BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rdc = new ReportDataSource("Select_LeaveDetailReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/Monthly_LeaveDetailReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On YearlyAbsent new file  Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "YearlyAbsent")
            {
                // Session["Year"] is passed on as text. A missing key throws on ToString.
                DataTable dt = TelreVo.BusinessObject.Select_YearlyAbsentReport(Session["Year"].ToString());
                ReportDataSource rdc = new ReportDataSource("YearlyAbsentDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/YearlyAbsentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

             #region "When Click On Select_YearlyLeaveBal new file  Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "Select_YearlyLeaveBal")
            {
                // Here the year must parse as an integer; Convert.ToInt32 throws FormatException
                // otherwise.
                DataTable dt = TelreVo.BusinessObject.Select_YearlyLeaveBal(Convert.ToInt32(Session["Year"].ToString()));
                ReportDataSource rdc = new ReportDataSource("YearlyLeave_BalReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/YearlyLeave_BalReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On YearlyPresent new file  Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "YearlyPresent")
            {
                // The yearly present report takes the year as text, like YearlyAbsent.
                DataTable dt = TelreVo.BusinessObject.Select_YearlyPresentReport(Session["Year"].ToString());
                ReportDataSource rdc = new ReportDataSource("YearlyPresentDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/YearlyPresentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

             #region "When Click On MonthlyStatement  Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "MonthlyStatement")
            {
                // The monthly sub-attendance table is bound again, here under SalaryReportDataSet,
                // so SalaryReport.rdlc declares that name for the same columns.
                DataTable dt = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rdc = new ReportDataSource("SalaryReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/SalaryReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On RdEsiReport  Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "RdEsi")
            {
                // For the salary branches, rptfrdt and rpttodt must hold integers, not dates.
                // Convert.ToInt32 throws FormatException for text such as a date with slashes.
                DataTable dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rdc = new ReportDataSource("SalaryMonthlyStatementDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/ESIReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

             #region "When Click On Overtime  Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "Overtime")
            {
                // The overtime salary layout reads the same paid-salary detail table as the ESI
                // report.
                DataTable dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rdc = new ReportDataSource("SalaryMonthlyStatementDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/OtSalaryReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

             #region "When Click On RdPfStatement  Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "RdPfStatement")
            {
                // The PF statement also reads the paid-salary detail under
                // SalaryMonthlyStatementDataSet.
                DataTable dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rdc = new ReportDataSource("SalaryMonthlyStatementDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/PfStatementReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

             #region "When Click On RdMonthlyStatement  Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "RdMonthlyStatement")
            {
                // The statements under SalaryReports_Chinese bind the paid-salary detail under
                // MonthlySalaryStatementsDataSet instead.
                DataTable dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rdc = new ReportDataSource("MonthlySalaryStatementsDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports_Chinese/MonthlySalaryStatements.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On RdMonthlyStatement1  Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "RdMonthlyStatement1")
            {
                // Same data and dataset name as RdMonthlyStatement, with a second statement
                // layout.
                DataTable dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rdc = new ReportDataSource("MonthlySalaryStatementsDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports_Chinese/MonthlySalaryStatements1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

             #region "When Click On Rdpayslip  Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "Rdpayslip")
            {
                // The pay-slip layout reads the same monthly salary statement table.
                DataTable dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rdc = new ReportDataSource("MonthlySalaryStatementsDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports_Chinese/Monthly_PaySlip.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

              #region "When Click On RdpayslipV  Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "RdpayslipV")
            {
                // The V pay-slip file binds the same table, so both pay-slip files must declare
                // MonthlySalaryStatementsDataSet.
                DataTable dt = TelreVo.BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));
                ReportDataSource rdc = new ReportDataSource("MonthlySalaryStatementsDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports_Chinese/Monthly_PaySlipV.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

             #region "When Click On RdTdsReport  Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "RDTdsDetailsReport")
            {
                // The TDS report takes FYear and TYear, both parsed as integers.
                DataTable dt = TelreVo.BusinessObject.Select_TDSReport_Print(Convert.ToInt32(Session["FYear"].ToString()), Convert.ToInt32(Session["TYear"].ToString()));
                ReportDataSource rdc = new ReportDataSource("TdsDetailsReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports_Chinese/TdsDetailsReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

             #region "When Click On OptLeaveTran Report All Comapny Details come in Coding"
            if (Session["ReportName"] == "OptLeaveTran")
            {

                string[] SQlstring = new string[5];
                // Style 103 is used on both sides, so the range bounds are read as dd/mm/yyyy, and
                // dateoffice is stripped of its time before BETWEEN. The join on LeaveCode keeps
                // only days whose leave code exists in Mst_LeaveType. The employee code travels
                // under the alias DeptId. LTypeCode shows the code, a slash and the leave value.
                SQlstring[0] = "Select Convert(char(10),T.dateOffice,103) as DateOffice, E.Empcode as DeptId,E.EmpName,D.Dept_Name,L.LTypeCode + ' / '+ CONVERT(varchar(10), t.LeaveValue) as LTypeCode ,l.LTypeName,"+  
                "   C.CompanyName,B.Branch_Name   from Tran_Attendance T,Mst_Employee E,Mst_LeaveType L,Mst_Department D,Mst_Company C,Mst_Branch B,Temp_EmpId T1 "+
                "  WHere T.EmpId=E.EmpId and T.LeaveCode=l.LTypeCode "+
                "  ANd E.DeptId=D.DeptId and   "+
                "  C.companyId=E.CompanyId and b.BranchId=E.BranchId  and T.EmpId=T1.EmpId "+ 
                "  and convert(datetime,Convert(char(10),T.dateOffice,103),103)  Between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',103) and  convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',103)  ";

                DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), SQlstring[0]);
                ReportDataSource rdc = new ReportDataSource("Monthly_Leave_TransactionDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/Monthly_Leave_Transaction.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion
             
            #region "When Click On YearlyLeaveBalance  Report All Comapny details come in Coding"
            if (Session["ReportName"] == "YearlyLeaveBalance")
            {
                
                // The first four characters of rptfrdt must be digits. They form the year compared
                // with YearNo and with year(DateOffice).
                string year = SqlDigits(Session["rptfrdt"].ToString().Substring(0, 4));
                // For each opening row, Consume sums LeaveValue for that leave code, employee and
                // year, and Balance is Opening minus that sum. For example, an opening of 12 with
                // 3 taken gives 9. isnull makes the sum 0 when no leave was taken, so Balance then
                // equals Opening. Rows with an empty leave code are skipped.
                string str = "Select Distinct  Emp.EmpCode ,emp.CardNo,emp.EmpName  ,m.Opening,(select isnull(sum(LeaveValue),0) as TotalConsume " +
                "from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=" + year + ") as Consume,m.Opening-(select isnull(sum(LeaveValue),0) as TotalConsume " +
                "   from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=" + year + ") as Balance, "+
                "  m.LTypeCode as Leave ,b.Branch_Name,c.CompanyName,d.Dept_Name ,desig.Desig_Name, "+   
                "  'temp1' as temp1,'Temp2' as temp2 ,'Temp3' as temp3,'temp4' as temp4  "+
                "  from  Mst_LeaveOpening m  ,Mst_Employee Emp,Mst_Branch b,Mst_company c, "+
                "  Mst_Department d ,Mst_Designation desig, temp_empid tt  where  YearNo=" + year + "  ANd m.LTypeCode<>''    "+
                "  and Emp.BranchId=b.BranchId and emp.companyid=c.companyid and emp.DeptId=d.DeptId  and emp.DesigId=desig.desigid  "+
                "  And m.empid=emp.EmpId   and m.empid=tt.empid ";

                DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), str);


                ReportDataSource rdc = new ReportDataSource("YearlyLeaveBalanceReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/YearlyLeaveBalanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On DailyRdPerformancewithLeave   Report All Comapny details come in Coding"
            if (Session["ReportName"] == "DailyRdPerformancewithLeave")
            {
                // Performance with leave over the session range binds under
                // MonthlyPerformanceLeaveReportDataSet.
                DataTable dt = TelreVo.BusinessObject.MonthlyPerformanceWithLeaveReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                ReportDataSource rdc = new ReportDataSource("MonthlyPerformanceLeaveReportDataSet", dt);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/DailyPerformanceLeaveReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On MonthlyBreakwisePerformance"
            if (Session["ReportName"] == "MonthlyBreakwisePerformance")
            {
                string str = System.Web.HttpContext.Current.Session["con"].ToString();
                // The break procedure is sent by name with two quoted, escaped dates and fills
                // BreaksReport.rdlc for the range.
                DataTable dt = Database.ExecuteTextDataTable(str, " Select_BreakReport_Print   '" + SqlText(Session["rptfrdt"].ToString()) + "','" + SqlText(Session["rpttodt"].ToString()) + "'");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("BreaksReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/BreaksReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

             #region "When Click On BreakwisePerformance"
            if (Session["ReportName"] == "BreakwisePerformance")
            {
                string str = System.Web.HttpContext.Current.Session["con"].ToString();
                // The same procedure call with rptfrdt as both arguments gives the one-day break
                // report.
                DataTable dt = Database.ExecuteTextDataTable(str, " Select_BreakReport_Print   '" + SqlText(Session["rptfrdt"].ToString()) + "','" + SqlText(Session["rptfrdt"].ToString()) + "'");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("BreaksReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Report_Chinese/DailyBreaksReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On GPSDistance"
            if (Session["ReportName"] == "rdDistance")
            {
                // G.* passes every column of GprReportRowData through, so the RDLC depends on that
                // table's full column set. Rows are matched to employees by card number and kept
                // only when Punchdatetime1 in style 101 text equals rptfrdt.
                DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name," +
                    "D.dept_name,b.Branch_Name,c.companyName ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department " +
                    " d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID " +
                    "And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,101)='" + SqlText(Session["rptfrdt"].ToString()) + "'  order by G.cardno");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("GpsDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport_Chinese/GPSRouting.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

             #region "When Click On GPSDuration"
            if (Session["ReportName"] == "RdWorkinghrs")
            {
                // Same source and day filter as the distance report. t1 is the hh:mi of
                // Punchdatetime1 and t2 the hh:mi:ss of Punchdatetime2, giving the duration report
                // its start and end times.
                DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,"+
                "D.dept_name,b.Branch_Name,c.companyName ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3,'t4' as t4,'t5' as t5 "+
                " from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where "+
                " e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID "+
                " And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,101)='" + SqlText(Session["rptfrdt"].ToString()) + "'  order by G.cardno");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("GpsDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport_Chinese/GPSDurationReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On GPS Photo"
            if (Session["ReportName"] == "RdOtherReport")
            {
                // Photo rows come from Tran_ManualPunch_loc and only where ImageData is not null.
                // t1 joins the dd/mm/yyyy date and the hh:mi time of the punch, and t5 carries the
                // location text.
                DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name," +
                     "D.dept_name,b.Branch_Name,c.companyName , convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2,'t3' as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 "+
                     " from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where "+
                     "e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID "+
                     "And e.companyId=c.companyID  And ImageData is not null  And Convert(char(10),Punchdatetime,101)='" + SqlText(Session["rptfrdt"].ToString()) + "'  order by G.cardno");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("GpsPhotoReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport_Chinese/GpsPhotoReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

           #region "When Click On GPSDistance by me date wise"
            if (Session["ReportName"] == "rdmonthlyDistance")
            {
                string str = System.Web.HttpContext.Current.Session["con"].ToString();
                // The monthly distance report uses style 101 bounds on the date part of
                // Punchdatetime1 and orders by punch time and then card number.
                DataTable dt = Database.ExecuteTextDataTable(str, "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,"+
                "D.dept_name,b.Branch_Name,c.companyName ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData "+
                " G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno "+
                " And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID "+
                " And convert(datetime,Convert(char(10),Punchdatetime1,101),101) between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)  and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)  order by Punchdatetime1,G.cardno");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("GpsDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport_Chinese/GPSRoutingmonthly.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

            #region "When Click On GPSDuration date wise"
            if (Session["ReportName"] == "RdmonthlyWorkinghrs")
            {
                string str = System.Web.HttpContext.Current.Session["con"].ToString();
                // This matches the daily duration query but filters on a range over the date part
                // of Punchdatetime1.
                DataTable dt = Database.ExecuteTextDataTable(str, "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,"+
                "D.dept_name,b.Branch_Name,c.companyName ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,"+
                "'t3' as t3,'t4' as t4,'t5' as t5 "+
                " from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where "+
                "e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID "+
                " And e.companyId=c.companyID And convert(datetime,Convert(char(10),Punchdatetime1,101),101) between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101) and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)  order by Punchdatetime1,G.cardno");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("GpsDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport_Chinese/GPSDurationMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion

             #region "When Click On GPS Photo date wise"
            if (Session["ReportName"] == "RdmonthlyOtherReport")
            {
                string str = System.Web.HttpContext.Current.Session["con"].ToString();
                // Like the daily photo query, but over a style 101 range and ordered by punch
                // time, so one employee's photos may be spread through the report.
                DataTable dt = Database.ExecuteTextDataTable(str, "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name," +
                                                    "D.dept_name,b.Branch_Name,c.companyName ,convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2,'t3' as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 "+
                                                    " from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where "+
                                                    " e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID "+
                                                    " And e.companyId=c.companyID  And ImageData is not null  And convert(datetime,Convert(char(10),Punchdatetime,101),101) between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101) and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)  order by Punchdatetime,G.cardno");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ReportDataSource rdc = new ReportDataSource("GpsPhotoReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport_Chinese/GpsPhotoMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rdc);
                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
            }
            #endregion
        }
    }
    /// <summary>
    /// Leaves the report page for welcome.aspx.
    /// </summary>
    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
    /// <summary>
    /// Goes back to the page whose address is stored in Session["pagename"]. A missing key makes
    /// ToString throw before the redirect.
    /// </summary>
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        Response.Redirect(Session["pagename"].ToString());
    }
}
