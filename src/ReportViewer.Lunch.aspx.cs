/*
 * Builds one report per first page load from session state. Page_Load sets no-cache, picks a
 * layout class, sends users without a uid to Default.aspx, and then tests Session["ReportName"]
 * against a long run of if-blocks. A matching block gets a DataTable, either from a BusinessObject
 * method or by building SQL text and running it through Database.ExecuteTextDataTable with the
 * connection string in Session["con"]. It then gives ReportViewer1 the dataset name and .rdlc path
 * the report needs and clears ReportName. Two blocks instead render the rows through a DataGrid
 * built in code and send them as an Excel download; values such as rptfrdt, rpttodt, Year and
 * Branch_per come from session and pass through SqlText or SqlNumberList when placed in SQL text.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TelreVo;
using Microsoft.Reporting.WebForms;
using System.IO;

public partial class ReportViewer : System.Web.UI.Page
{
    string comp_name, comp_address, comp_phone;

    /// <summary>
    /// Doubles every single quote so the value stays inside the '...' literal around it. For
    /// example, O'Neil becomes O''Neil. It adds no quotes of its own, so every caller must still
    /// wrap the result in quotes.
    /// </summary>
    private static string SqlText(string value)
    {
        // Every session value placed between quotes in the SQL text below goes through here. A
        // null value would throw NullReferenceException on this call, but each caller first calls
        // ToString on the session value, so a missing key fails at that ToString instead.
        return value.Replace("'", "''");
    }

    /// <summary>
    /// Keeps only characters for which char.IsDigit is true, plus commas. Only a comma separates
    /// values: "4,12" stays as it is, "4;12" becomes "412" and " 7 , 9 " becomes "7,9".
    /// char.IsDigit also accepts decimal digits from non-Latin scripts. Input with none of these
    /// characters gives an empty string.
    /// </summary>
    private static string SqlNumberList(string value)
    {
        StringBuilder sb = new StringBuilder();
        // Walks the characters in order and keeps their sequence, so 4a5,x6 becomes 45,6: once the
        // a is dropped, the 4 and 5 join into a single number. A null value makes the foreach
        // throw NullReferenceException.
        foreach (char ch in value)
        {
            // char.IsDigit rejects signs and decimal points, so -5 becomes 5 and 2.5 becomes 25.
            // Each kept character is copied one for one, with nothing added.
            if (char.IsDigit(ch) || ch == ',')
            {
                sb.Append(ch);
            }
        }
        // The result is used without quotes, either inside an IN (...) list or as a bare year
        // number. A four-digit year passes unchanged; a slice holding a separator loses it, so
        // 20-5 becomes 205.
        return sb.ToString();
    }
   
    /// <summary>
    /// ASP.NET calls this for every request, postbacks included, but everything after the cache
    /// header sits inside the !IsPostBack test. The report built depends only on session state
    /// present at the first request: ReportName picks the block, and that block then reads the
    /// other keys it needs, such as rptfrdt, rpttodt, Year, FYear, TYear, Branch_per or
    /// Company_per.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
       

        // Stops the browser from reusing a cached copy of the report, for example after the Back
        // button.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Report setup runs only on the first request. Postbacks raised from this page skip it.
        if (!IsPostBack)
        {

            // "H" gives the full-width layout; any other value gives the fixed-width container.
            if (Database.menutype == "H")
            {
                // Database.menutype is read through the Database type rather than from session.
                // Any value other than H, including null, takes the else branch. The class goes
                // onto empreportviewer before the uid check, so it is set even on a request that
                // is then redirected.
                empreportviewer.Attributes.Add("class", "container-fluid");
            }
            else
            {
                empreportviewer.Attributes.Add("class", "container");
            }          



            // Without a uid in session the request is sent to Default.aspx.
            // Response.Redirect(string) ends the response there.
            if (Session["uid"] == null)
            {
             
                Response.Redirect("Default.aspx");
                // Reached only if the redirect returns. It keeps a request with no uid from
                // falling into the report blocks.
                return;
            }


            // Each branch clears ReportName once its report is loaded. A reload then finds no
            // report name, and none of the later if-blocks in this method can match as well.
            if (Session["ReportName"] == "Department")
            {

                // The Department listing takes no argument, so unlike the Branch, Company and
                // Employee blocks, no session key narrows its rows from this page.
                DataTable dtfetchdata = BusinessObject.SelectMst_DepartmentPrint();

                DataSet ds = new DataSet();
                // A DataTable can belong to only one DataSet. Tables.Add throws ArgumentException
                // if the returned table is already in another.
                ds.Tables.Add(dtfetchdata);





                // The first argument must equal the dataset name declared inside the .rdlc.
                // LocalReport reports an error when a dataset the layout declares has no source.
                // For this reason several different layouts below reuse the same name.
                ReportDataSource rds = new ReportDataSource("DepartmentReport", ds.Tables[0]);

                // The relative path names the layout file. Renaming or moving
                // DepartmentReport.rdlc means changing this string, and the dataset name on the
                // line above must still match the one declared inside that file.
                ReportViewer1.LocalReport.ReportPath = "report/DepartmentReport.rdlc";

                // ReportPath is set before the source is added, and both come before Refresh. The
                // other blocks follow the same order.
                ReportViewer1.LocalReport.DataSources.Add(rds);

                // Only this block and the six GPS blocks set Visible to true; the other blocks
                // leave the control's visibility as it already is.
                ReportViewer1.Visible = true;
                // Refresh makes the viewer process the layout again with the data source just
                // added, so the first render shows these rows.
                ReportViewer1.LocalReport.Refresh();
                // ReportName is set to an empty string rather than removed, so later reads of the
                // key find text instead of null.
                Session["ReportName"] = "";

            }

            // The match is on the exact text Desgnation. A session value spelled any other way
            // matches no block, and no report is loaded.
            if (Session["ReportName"] == "Desgnation")
            {

                // Same pattern as Department: a BusinessObject call with no arguments, a DataSet
                // wrapper, and the DesigReport dataset name, which here shares its stem with the
                // layout file DesigReport.rdlc.
                DataTable dtfetchdata = BusinessObject.SelectMst_DesignationPrint();

                DataSet ds = new DataSet();
                // The returned table is added to a new DataSet. Tables[0] on the next line is that
                // same table object, so the wrapper changes nothing about the rows.
                ds.Tables.Add(dtfetchdata);

                ReportDataSource rs = new ReportDataSource("DesigReport", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/DesigReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "Branch")
            {

                // Branch_per must already be in session, since ToString on a missing key throws
                // NullReferenceException. An empty value is replaced by "0" so the IN list is
                // never empty.
                string ss = Session["Branch_per"].ToString();
                // Only the empty string is replaced. Text such as a single space is kept and then
                // reduced by SqlNumberList.
                if (ss.Length <= 0)
                {
                    ss = "0";
                }
                // Only digits and commas from Branch_per reach the IN list.
                DataTable dtfetchdata = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " SELECT [Branch_Name],[Address],[PhoneNo],[EmailId]  FROM dbo.Mst_Branch where BranchId in(" + SqlNumberList(ss) + ") Order by [Branch_Name]  ");


                // ORDER BY Branch_Name in the query fixes the row order the layout receives; the
                // DataSet wrapper keeps that order.
                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);


                // DataSetBranch must match the dataset declared in ReportBranch.rdlc. The four
                // selected columns, Branch_Name, Address, PhoneNo and EmailId, are the only fields
                // this source offers that layout.
                ReportDataSource rs = new ReportDataSource("DataSetBranch", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportBranch.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "Grade")
            {

                // Another BusinessObject listing with no arguments. Grade, EmploymentType,
                // ShiftDetail, Holiday and LeaveType all follow the Department pattern, each with
                // its own dataset name and layout.
                DataTable dtfetchdata = BusinessObject.SelectMst_GradePrint();

                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);


                ReportDataSource rs = new ReportDataSource("DataSetGrade", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportGrade.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "EmploymentType")
            {

                // The returned table goes to the layout as it is; no columns are renamed or added
                // on this page.
                DataTable dtfetchdata = BusinessObject.SelectMst_EmploymentTypePrint();

                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);


                ReportDataSource rs = new ReportDataSource("DataSetEmploymentType", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportEmploymentType.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "ShiftDetail")
            {

                // Shift rows come from SelectMst_ShiftPrint. The dataset name DataSetShiftDetails
                // differs from the ShiftDetail key and must be kept as the layout declares it.
                DataTable dtfetchdata = BusinessObject.SelectMst_ShiftPrint();

                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);


                ReportDataSource rs = new ReportDataSource("DataSetShiftDetails", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportShiftDetails.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }



            if (Session["ReportName"] == "Company")
            {

                // One of the two branches below always overwrites ss before it is used.
                string ss = "";
                // Company_per must exist in session. An empty value becomes "0" so the IN list
                // always has an entry.
                if (Session["Company_per"].ToString().Length > 0)
                {
                    // The session value is read a second time here; within one request both reads
                    // return the same object.
                    ss = Session["Company_per"].ToString();
                }
                else
                {
                    ss = "0";
                }
               

                // Companyid in(...) receives the digit-and-comma text from SqlNumberList, so only
                // numeric ids reach the query. The selected columns, Vat_No through Pan_No among
                // them, are what CompanyReportDataset exposes, and ORDER BY CompanyName fixes the
                // row order.
                DataTable dtfetchdata = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString()," SELECT [CompanyName],[Description],[Address],[PhoneNo] ,[Vat_No],[Pf_No],[Tan_No],[Reg_No],[Esi_No],[Pan_No]  FROM dbo.Mst_Company  Where Companyid in(" + SqlNumberList(ss) + ")  Order by [CompanyName] ");


                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);


                ReportDataSource rs = new ReportDataSource("CompanyReportDataset", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/CompanyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "Holiday")
            {

                // Holiday rows come from a call with no arguments, so no date range from session
                // applies to this listing on this page.
                DataTable dtfetchdata = BusinessObject.SelectMst_HolidayPrint();

                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);


                ReportDataSource rs = new ReportDataSource("DataSetHoliDays", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportHoliDays.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "LeaveType")
            {

                // Same pattern again, with SelectMst_LeaveTypePrint and the DataSetLeaveType name.
                DataTable dtfetchdata = BusinessObject.SelectMst_LeaveTypePrint();

                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);


                ReportDataSource rs = new ReportDataSource("DataSetLeaveType", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportLeaveType.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "Employee")
            {

                // One of the two branches below always sets ss, and both leave it non-empty.
                string ss = "";

                // A missing Branch_per is written back as "0" so later reads in the session find a
                // value. An empty one is changed to "0" only for this query.
                if (Session["Branch_per"] != null)
                {
                    // Reached only when the key exists, so ToString here cannot meet a null.
                    ss = Session["Branch_per"].ToString();

                    if (ss.Length == 0)
                    {
                        ss = "0";
                    }
                }
                else
                {
                    Session["Branch_per"] = "0";
                    ss = "0";
                }

         

                // Inner joins drop any employee without a matching company, department,
                // designation, branch, office time policy or shift. The join dates are rendered as
                // dd/mm/yyyy through style 103.
                DataTable dtfetchdata = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "   select empname,FatherName,EmpCode,CardNo,convert(char(10),DateofJoin,103) as DateofJoin,   convert(char(10),ShiftStartDate,103) as ShiftStartDate,  b.CompanyName,c.Dept_Name,d.Desig_Name,e.Branch_Name,f.OfficeTimePolicyName,  g.ShiftName,ShiftType,g.FirstOffDay,g.SecondOffDayType,g.SecondOffDay,g.SecondWeekOffDays  From dbo.mst_employee a,dbo.Mst_Company b,dbo.Mst_Department C,dbo.Mst_Designation d,dbo.Mst_Branch e,   dbo.Mst_EmpOfficeTime f,dbo.Mst_Shift g  where a.CompanyId=b.CompanyId and a.DeptId =c.DeptId and a.DesigId=d.DesigId  and a.branchid=e.BranchId and a.OTimePoliceId =f.OTimePoliceId and a.shiftid=g.ShiftId and a.branchid in(" + SqlNumberList(ss) + ") order by EmpCode   ");
                // Employee rows are ordered by EmpCode in SQL, and the DataSet wrapper passes that
                // order through.
                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                // DateofJoin and ShiftStartDate reach the layout as char(10) text rather than
                // datetime, so any formatting in ReportEmployee.rdlc works on strings.
                ReportDataSource rs = new ReportDataSource("DataSetEmployeeReport", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportEmployee.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "Emptimepolicy")
            {

                // Time policy rows come from a call with no arguments, so no branch filter from
                // session applies here, unlike the Employee block.
                DataTable dtfetchdata = BusinessObject.Selectmst_employeeTimePolicyPrint();

                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);


                // The dataset name is matched character for character against the layout, so its
                // spelling must stay exactly as written.
                ReportDataSource rs = new ReportDataSource("DataSetOfficeTomePolicy", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReporOfficeTimePolicy.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }
            if (Session["ReportName"] == "Dailyperfomence")
            {

                // rptfrdt is handed on as text; Select_DailyPerformanceReportPrint decides what
                // format it expects. A missing key throws NullReferenceException at ToString,
                // before any database call.
                DataTable dtfetchdata = BusinessObject.Select_DailyPerformanceReportPrint(Session["rptfrdt"].ToString());

               

                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);
                ReportDataSource rs = new ReportDataSource("ReportDailyperfomenceDs1", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportDailyperfomence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "DailyAttendence")
            {

                // Same single-date call as the daily performance block, with
                // DataSetDailyAttendence and its own layout.
                DataTable dtfetchdata = BusinessObject.Select_DailyAttendenceReportPrint(Session["rptfrdt"].ToString());

                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                ReportDataSource rs = new ReportDataSource("DataSetDailyAttendence", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportDailyAttendence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }


            if (Session["ReportName"] == "NytShiftReportWithDate")
            {
                // rptfrdt must be dd/mm/yyyy, because it is matched as text against dateoffice in
                // style 103. Only employees present in Temp_EmpId are included.
                string sql = "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,convert(char(10),IN1,103)as Datein,convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,103)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId And convert(varchar(10),t.dateoffice,103)='" + SqlText(Session["rptfrdt"].ToString()) + "' order by e.empcode,e.cardno   ";

            // The connection string comes from session under con rather than from configuration. A
            // missing key throws NullReferenceException before the query runs.
            DataTable dtfetchdata = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), sql);
               
             
                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                // DailyNytReportDataSet is shared with the range block that follows, so both
                // layouts expect the same column aliases. Each of temp1 to temp6 carries the
                // literal t.
                ReportDataSource rs = new ReportDataSource("DailyNytReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/DailyNytReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "MNytShiftReportWithDate")
            {
                // IN1 and OUT2 use style 120 for the date, giving yyyy-mm-dd in 10 characters, and
                // char(5) of style 108 for the time, giving hh:mi. The range test reads the
                // mm/dd/yyyy bounds and the day of dateoffice as datetime before BETWEEN.
                string sql = "select  Distinct Empname,e.cardno,e.empcode,d.dept_name,CompanyNAme,Branch_name,  convert(char(10),IN1,120)as Datein,convert(char(5),IN1,108)as Timein,convert(char(10),OUT2,120)as DateOut,convert(char(5),OUT2,108) as TimeOut,'t' as temp1, 't' as temp2, 't' as temp3, 't' as temp4, 't' as temp5,'t' as temp6 from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId" + 
                " And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)" + 
                "  And  convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101) order by e.empcode,e.cardno   ";

                DataTable dtfetchdata = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), sql);


                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                // Same dataset name as the one-day block, but here Datein and DateOut are
                // yyyy-mm-dd text from style 120 rather than dd/mm/yyyy from style 103. A layout
                // that reads them must allow for that difference.
                ReportDataSource rs = new ReportDataSource("DailyNytReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/MonthlyNytReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "MNytShiftReportWithDate1")
            {

                // Dates must be mm/dd/yyyy strings: dateoffice is turned into style 101 text, read
                // back as datetime and compared with BETWEEN against the bounds read the same way.
                // The same comparison is used in the night-shift report above.
                string sql = "select  Distinct ROW_NUMBER() Over (Order by empcode) As [S.N.],e.empcode  'Emp ID',e.Empname as ' First Name' ,'' as 'Middle Name' ,'' as 'Last Name', convert(char(10),IN1,120) as 'Date Of Month',convert(char(5),IN1,108)as 'Arrival Time',convert(char(5),OUT2,108) as 'Departure Time',  dbo.convertTime(t.HOURSWORKED) AS 'Total working Hrs in a day' from tran_Attendance t,mst_employee E,mst_department d, Temp_empid t1,Mst_company c, Mst_Branch B1 Where d.deptid=e.deptid ANd  e.empid=t.empid And e.empid=t1.empid  ANd e.companyid=c.companyId And  e.Branchid=b1.BranchId" +
                " And convert(datetime,convert(varchar(10),t.dateoffice,101),101)  Between  convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)" + " And  convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101) order by e.empcode   ";

                // The rows go to a spreadsheet download instead of the viewer, so ReportViewer1
                // gets no path or source in this block.
                DataTable dtfetchdata = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), sql);


                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);
                // The grid is created in code and never added to the page's controls; it only
                // turns the rows into an HTML table. With DataGrid's default automatic columns,
                // each SQL alias, such as Emp ID or Arrival Time, becomes a header cell.
                DataGrid GridView1 = new DataGrid();

                GridView1.DataSource = dtfetchdata;
                // DataBind copies the rows into the grid now, so RenderControl has items to write.
                GridView1.DataBind();


                // DateTime.Now.Date.ToString follows the current culture and can contain slashes,
                // which cannot appear in a file name, so they are removed. The time part, such as
                // 00:00:00, stays in the name.
                string attachment = "attachment; filename=" + "BooksList" + "-" + DateTime.Now.Date + ".xls";
                attachment = attachment.Replace("/", "");
                // ClearContent drops anything already buffered, so the download holds only the
                // style block and the table, not page markup.
                Response.ClearContent();
                // Buffering holds back the output, so the header and content type set next still
                // apply before anything is sent.
                Response.Buffer = true;
                // The attachment disposition makes the browser offer the body as a file with the
                // BooksList name built above, rather than display it.
                Response.AddHeader("content-disposition", attachment);
                Response.ContentType = "application/vnd.ms-excel";
                this.EnableViewState = false;

                // The grid is rendered into memory first, so the style block can still be written
                // to the response ahead of the table even though the grid is rendered earlier.
                System.IO.StringWriter sw = new System.IO.StringWriter();
                HtmlTextWriter hw = new HtmlTextWriter(sw);

                
                // Bold is set before RenderControl because the markup is produced at render time;
                // a change made after rendering would not reach the output.
                GridView1.HeaderStyle.Font.Bold = true;
                // The grid writes into the StringWriter through hw, so the table exists only as
                // text until Response.Write sends it.
                GridView1.RenderControl(hw);

                // Written before the table so Excel applies the dotted borders and centring to it.
                string style = @"<style> TABLE { border:dotted 1px #999; } TD { border:dotted 1px #D5D5D5; text-align:center } </style>";
                Response.Write(style);


                // The table markup follows the style block. The file is therefore an HTML fragment
                // sent under an Excel content type.
                Response.Write(sw.ToString());
                // Response.End ends the request at this point, so the two statements below it are
                // never reached.
                Response.End();
                GridView1 = null;

                Session["ReportName"] = "";



            }


            if (Session["ReportName"] == "DailyPresent")
            {
                // Calls Select_DailyAbsetismReportPrint1, a separate method from the one the
                // dailyAbsent block calls; the two names differ only by the trailing 1.
                DataTable dtfetchdata = BusinessObject.Select_DailyAbsetismReportPrint1(Session["rptfrdt"].ToString());


                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                ReportDataSource rs = new ReportDataSource("DataSetDailyPresent", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportDailyPresent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }
            if (Session["ReportName"] == "dailyAbsent")
            {
                // This key starts with a lowercase d, unlike the other daily keys, and the session
                // must hold it exactly so.
                DataTable dtfetchdata = BusinessObject.Select_DailyAbsetismReportPrint(Session["rptfrdt"].ToString());


                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                ReportDataSource rs = new ReportDataSource("DailyAbsentReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/DailyAbsentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "DailyPunhingreport")
            {

              
                // Both the connection string and the date are trimmed. The date goes to the
                // procedure as one quoted argument.
                DataTable dtfetchdata = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(), " Exec dbo.Select_DailyPunchingReport '" + SqlText(Session["rptfrdt"].ToString().Trim()) + "'");

                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                // DailypunchingDataSet is also the source name in the monthly punching block, so
                // the two layouts share one dataset name but not one query.
                ReportDataSource rs = new ReportDataSource("DailypunchingDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/DailyPunchingReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }


            if (Session["ReportName"] == "MonthlyPunhingreport")
            {
                // The connection string is trimmed before use, as in the daily punching block.
                string conn = HttpContext.Current.Session["con"].ToString().Trim();
                // timeloss is the actual break minus the scheduled one. For example, out1 13:00
                // and in2 13:45 against a 13:00-13:30 lunch give 45 - 30 = 15 minutes, passed to
                // convertTime. datediff(mi) counts minute boundaries crossed. Under the default
                // CONCAT_NULL_YIELDS_NULL setting, Manual is NULL when any of the four manual
                // flags is NULL. RIGHT(...,7) of a VARCHAR(5) keeps all five characters, e.g.
                // 09:30.
                string sql = "SELECT      me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime],"+
                            " Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime],"+
                            " Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime],"+
                            " dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks], Ta.STATUS AS Status,"+
                            " dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], "+
                            " dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],  Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ','"+
                            " + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate,Ta.LEAVECODE as Leave"+
                            " , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as CompanyName,"+
                            " dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch"+
                            " Where BranchId=me.BranchId) as Branch_Name, Ta.LUNCHLATEARRIVAL,ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,"+
                            " ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED, des.Desig_name,Right(CONVERT(VARCHAR(5),Ta.punch1,108),7)    as temp1,Right(CONVERT(VARCHAR(5),Ta.punch2,108),7)    as temp2,"+
                            " Right(CONVERT(VARCHAR(5),Ta.punch3,108),7)    as temp3,Right(CONVERT(VARCHAR(5),Ta.punch4,108),7)    as temp4,'temp1' as temp5 FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,dbo.Mst_Designation des,dbo.Temp_EmpId e"+
                            " where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId and des.desigid=me.desigid and convert(datetime,convert(varchar(10),ta.dateoffice,101),101)  Between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101) And   convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101) order BY Paycode,DateOffice";



                // The text runs as a single batch. ORDER BY Paycode, DateOffice keeps each
                // employee's days together and in date order.
                DataTable dtfetchdata = Database.ExecuteTextDataTable(conn, sql);

                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                // MOnthlyPunchingReport.rdlc reads the aliases of the SELECT above under this
                // name, including PerformanceDate, timeloss and temp1 to temp5.
                ReportDataSource rs = new ReportDataSource("DailypunchingDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/MOnthlyPunchingReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "DailyOverTime")
            {
                // rptfrdt is the only input. The summary block that follows calls the same method
                // again with the same value.
                DataTable dtfetchdata = BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());


                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                ReportDataSource rs = new ReportDataSource("DataSetDaily_ot_Time", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportDaily_ot_Time.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "Dailyovertimesummay")
            {
                // Fetches the same data as DailyOverTime; only the dataset name and the layout
                // differ.
                DataTable dtfetchdata = BusinessObject.Select_DailyOverTimeReportPrint(Session["rptfrdt"].ToString());


                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                // DataSetDailyOT carries the same columns DataSetDaily_ot_Time received, under a
                // different name for the summary layout.
                ReportDataSource rs = new ReportDataSource("DataSetDailyOT", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportDailyOTSummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "DailyDepartmentwisesummary")
            {

                // Department-wise rows for the single date in rptfrdt. Nothing is grouped or
                // totalled here; the table goes to the layout as returned.
                DataTable dtfetchdata = BusinessObject.Select_DailyDeptwiseReportPrint(Session["rptfrdt"].ToString());


                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                ReportDataSource rs = new ReportDataSource("DataSetDailyDepartmentwisesummary", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportDailyDepartmentwisesummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "DailyLateArrival")
            {
                // One date in, rows out: the late-arrival table is passed on unchanged, as is the
                // early-departure table in the next block.
                DataTable dtfetchdata = BusinessObject.Select_DailyLateArrival(Session["rptfrdt"].ToString());


                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                ReportDataSource rs = new ReportDataSource("DataSetDailyLateArrival", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportDailyLateArrival.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "DailyEarlyDeparture")
            {
                DataTable dtfetchdata = BusinessObject.Select_DailyEarlyDeparture(Session["rptfrdt"].ToString());


                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                ReportDataSource rs = new ReportDataSource("DataSetDailyEarlyDeparture", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportDailyEarlyDeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            



            if (Session["ReportName"] == "AllIn_OutReport")
            {

                // The procedure is run as a text command with rptfrdt as its single quoted
                // argument.
                DataTable dtfetchdata = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Seelct_In_Out_Table_Print  '" + SqlText(Session["rptfrdt"].ToString()) + "'");

                // Like the break report procedures, this relies on the procedure name being the
                // first word of the batch. SQL Server runs it then without EXEC.
                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                ReportDataSource rs = new ReportDataSource("DailyAll_InOutReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/DailyAll_InOutReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "OutDutyReport")
            {

                // The third argument chooses the break kind, and each value pairs with one layout:
                // 1 with Tea, 2 with Lunch and 3 with OutDuty. Daily variants pass rptfrdt as both
                // bounds.
                DataTable dtfetchdata = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 3);

                // The DataTable goes straight to ReportDataSource without a DataSet wrapper.
                // ReportDataSource accepts a table directly, so the result matches the wrapped
                // blocks.
                ReportDataSource rs = new ReportDataSource("TeaDailyReportDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "Report/OutDutyDailyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";


            }

            if (Session["ReportName"] == "LunchReport")
            {

                DataTable dtfetchdata = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 2);

                ReportDataSource rs = new ReportDataSource("TeaDailyReportDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "Report/LunchDailyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            // The key reads TearReport, and the session must hold that exact text. This block then
            // uses break kind 1 with TeaDailyReport.rdlc.
            if (Session["ReportName"] == "TearReport")
            {

                DataTable dtfetchdata = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString(), 1);

                ReportDataSource rs = new ReportDataSource("TeaDailyReportDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "Report/TeaDailyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);


                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }


            if (Session["ReportName"] == "MonthlyTeaReport")
            {

                // Monthly variants use rpttodt as the end of the range. All break reports share
                // the TeaDailyReportDataSet name.
                DataTable dtfetchdata = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 1);

                ReportDataSource rs = new ReportDataSource("TeaDailyReportDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "Report/TeaMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "MonthlyOutDutyReport")
            {

                // Break kind 3 over the rptfrdt to rpttodt range. It matches the daily OutDuty
                // block except for the end bound and the layout.
                DataTable dtfetchdata = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 3);

                ReportDataSource rs = new ReportDataSource("TeaDailyReportDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "Report/OutDutyMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "MonthlyLunchReport")
            {

                // Break kind 2 over the same range, with the monthly lunch layout.
                DataTable dtfetchdata = BusinessObject.Select_BreakSummaryReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), 2);

                ReportDataSource rs = new ReportDataSource("TeaDailyReportDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "Report/LunchMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }



            if (Session["ReportName"] == "Dailymanualpunch")
            {
                // The daily manual-punch view reuses the monthly procedure and layout, with from
                // equal to to.
                DataTable dtfetchdata = BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());


                // The daily view keeps the monthly source name MonthlyManualPunchDs, so the layout
                // needs no change for a one-day table.
                ReportDataSource rs = new ReportDataSource("MonthlyManualPunchDs", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "Report/MonthlyManualPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "DailyManualrawData")
            {

              
                // rptfrdt is used as both bounds, so one day of machine punches is returned.
                DataTable dtfetchdata = BusinessObject.Select_DailyMachinePunch(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());

                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                ReportDataSource rs = new ReportDataSource("DailyMachinePunchDs", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/ReportDailyMachinePunch.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "DailyMissPunch")
            {

              
                // Single-date call; unlike the raw-data block it takes only one argument.
                DataTable dtfetchdata = BusinessObject.Select_DailyMissPunch(Session["rptfrdt"].ToString());

                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                ReportDataSource rs = new ReportDataSource("DailyMissingPunchDs", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/DailyMissingPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }


            if (Session["ReportName"] == "Monthlymainattendence")
            {

                string conn = HttpContext.Current.Session["con"].ToString();
                // Both are built next from rptfrdt and rpttodt, and their initial empty values are
                // never used.
                string fmdt1 = "", tmdt1 = "";

                // Reads rptfrdt by position: characters 0-3 are the year, 5-6 the month and 8-9
                // the day. A yyyy-MM-dd value therefore becomes MM/dd/yyyy, and any separator
                // character works. A value shorter than 10 characters makes Substring throw
                // ArgumentOutOfRangeException.
                fmdt1 = Session["rptfrdt"].ToString().Substring(5, 2) + "/" + Session["rptfrdt"].ToString().Substring(8, 2) + "/" + Session["rptfrdt"].ToString().Substring(0, 4);
                // Same positional slicing for rpttodt, so both keys must share the same
                // ten-character, year-first shape.
                tmdt1 = Session["rpttodt"].ToString().Substring(5, 2) + "/" + Session["rpttodt"].ToString().Substring(8, 2) + "/" + Session["rpttodt"].ToString().Substring(0, 4);


                // The range test reads the mm/dd/yyyy strings as datetime and compares dates. The
                // extra year(dateoffice) test keeps rows between the years in the first four
                // characters of rptfrdt and rpttodt. TotalEmp is the row count of Temp_EmpId and
                // is repeated on every row.
                string sql="SELECT     me.EmpCode AS PayCode,me.Empname, dept.Dept_name, ta.presentvalue,Ta.OTDuration as OverTime, ta.absentvalue,ta.leaveValue as Leave,Ta.SHIFTATTENDED AS Shift,ta.HoursWorked as Hours_Worked,Holiday_Value as Holiday, Wo_Value as WO,Right(CONVERT(VARCHAR(20),Ta.SHIFTSTARTTIME,100),7) AS [ShiftStartTime],  Ta.IN1 AS [InTime], Ta.OUT2 AS [OutTime],"+
" dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],BSalary,Ta.STATUS AS Status,  dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival],Ta.LATEARRIVAL as [Clatearrival], dbo.convertTime(Ta.OTDURATION) AS [OTDuration1],ta.otduration as [cotduration],Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival],Ta.EARLYARRIVAL  as [earlyarrival1],dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture],"+
" ta.earlydeparture as [cearlydeparture],dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLunchHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],  ta.dateoffice  as PerformanceDate, Ta.LEAVECODE as Leave1 "+
" , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,dbo.convertTime(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME)) as BreakTime,dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, Ta.LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL "+
",ta.LEAVEVALUE as Cleave,ta.ABSENTVALUE as CAbsent,ta.presentvalue as Cpresent,(select count(*) from  Temp_EmpId) as TotalEmp , Day(dateoffice) as Days,isnull(Right(CONVERT(VARCHAR(5),Ta.IN1,108),7),'') AS [InTime1] , Ta.OUT2 AS OutTime1"+
",Branch_Name ,c.CompanyNAme,c.address as CompanyAddress,convert(char(10),'" + SqlText(fmdt1) + "',103) as temp1,convert(char(10),'" + SqlText(tmdt1) + "',103) as temp2,left(DATENAME(dw,dateoffice),3)  as temp3,'t1' as temp4,'t1' as temp5,'t1' as temp6 FROM dbo.Tran_Attendance AS Ta , dbo.Mst_Employee AS me, dbo.Mst_Department DEPT,Temp_EmpId as e, Mst_Branch as  b,Mst_Company as c "+
" WHERE me.empid =ta.empid and  me.empid =e.empid and me.deptid =dept.deptid and  convert(datetime,convert(varchar,ta.dateoffice,101),101) between convert(datetime,'" + SqlText(fmdt1) + "',101) and  convert(datetime,'" + SqlText(tmdt1) + "',101)  And  me.Branchid=b.branchID And me.CompanyId=c.CompanyID  and  year(dateoffice) between " + SqlNumberList(Session["rptfrdt"].ToString().Substring(0, 4)) + " and " + SqlNumberList(Session["rpttodt"].ToString().Substring(0, 4)) + " order By me.empid,ta.dateoffice  ";


                // Unlike most blocks, no DataSet wraps the table; the source on the next line
                // takes it directly.
                DataTable dtfetchdata = Database.ExecuteTextDataTable(conn, sql);


                // MonthlyPerformanceReportDataSet is also the source name in the performance,
                // overtime summary, present and absent blocks, each with a different table and
                // layout.
                ReportDataSource rs = new ReportDataSource("MonthlyPerformanceReportDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "report/MonthlyAttendanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "Monthlymainperformence")
            {
              
                // The same procedure also feeds the OT summary and the salary statement below,
                // each with its own layout.
                DataTable dtfetchdata = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rs = new ReportDataSource("MonthlyPerformanceReportDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "report/MonthlyPerformanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";
               

            }

            if (Session["ReportName"] == "Monthlymainovertimesummary") 
            {

                // Same call and source name as the performance block; only the layout,
                // MonthlyPerformanceotReport.rdlc, differs.
                DataTable dtfetchdata = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rs = new ReportDataSource("MonthlyPerformanceReportDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "report/MonthlyPerformanceotReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";
             

            }

            if (Session["ReportName"] == "E-StatffWorkingDurationreport")
            {

                // The last argument is "2" here and "1" in the next block. Both blocks use the
                // same layout and dataset name.
                DataTable dtfetchdata = BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), "2");
                ReportDataSource rs = new ReportDataSource("ReportSubMonthlyperformenceDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "report/Report_exe_Staff_monthlyperformence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            

            }


            if (Session["ReportName"] == "W-StatffWorkingDurationreport")
            {

                DataTable dtfetchdata = BusinessObject.Select_MonthlyPerformanceReport_Wstaff(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString(), "1");
                ReportDataSource rs = new ReportDataSource("ReportSubMonthlyperformenceDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "report/Report_exe_Staff_monthlyperformence.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

           

            }

            if (Session["ReportName"] == "monthlymainpresentreport")
            {

                // Select_MonthlyPersentReport takes the from and to text as given, and the
                // returned table is renamed before binding.
                DataTable dtfetchdata = BusinessObject.Select_MonthlyPersentReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                // Setting TableName to ss changes only the table's own name. The layout matches
                // the ReportDataSource name on the next line, not this one.
                dtfetchdata.TableName = "ss";
                ReportDataSource rs = new ReportDataSource("MonthlyPerformanceReportDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "report/ReportMonthlyPresent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            

            }

            if (Session["ReportName"] == "monthlymainabsentreport")
            {
                DataTable dtfetchdata = BusinessObject.Select_MonthlyAbsentReport(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());
                dtfetchdata.TableName = "ss";
                ReportDataSource rs = new ReportDataSource("MonthlyPerformanceReportDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "report/ReportMonthlyAbsent.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            

            }


            if (Session["ReportName"] == "Monthlymainearlydeparture")
            {

                DataTable dtfetchdata = BusinessObject.Select_MonthlyEarlydeparture(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rs = new ReportDataSource("ReportsubmonthlyearlydepartureDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "report/Reportsubmonthlyearlydeparture.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

           

            }

            if (Session["ReportName"] == "monthlymainlatearrival")
            {

                // Takes the same rptfrdt and rpttodt pair as the early-departure block, and each
                // binds its own dataset name and layout.
                DataTable dtfetchdata = BusinessObject.Select_latearrival(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rs = new ReportDataSource("ReportsubmonthlylatearrivalDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "report/Reportsubmonthlylatearrival.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

           

            }


            if (Session["ReportName"] == "OptEmpwiseinExcel")
            {

           
                // Removing slashes turns a yyyy/MM/dd value into yyyyMMdd, the same text that
                // style 112 produces, so the string BETWEEN lines up. A dd/MM/yyyy value would
                // compare in the wrong order.
                string fromdate = Session["rptfrdt"].ToString().Replace("/", "");

              
            // The upper bound is also read from rptfrdt, so the export covers that one day.
            string todate = Session["rptfrdt"].ToString().Replace("/", "");



            // A missing con key throws NullReferenceException here, after both bounds have been
            // built.
            string conn = HttpContext.Current.Session["con"].ToString();
            // Any Status other than 'P' is shown as Absent, including NULL. Only employees listed
            // in Temp_EmpId appear.
            string sql = "SELECT   convert(varchar,ta.dateoffice,103) as Date, me.EmpCode AS 'Employee Code',  me.EmpName AS 'Employee Name', me.companyId as 'Company Code',convert(char(3),Ta.SHIFTATTENDED) AS Shift,  Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime],dbo.convertTime(Ta.HOURSWORKED) AS Duration,dbo.convertTime(Ta.LATEARRIVAL) AS 'Late By', dbo.convertTime(Ta.EARLYDEPARTURE) as 'Early By',CASE WHEN ta.Status='P' THEN 'Present' ELSE 'Absent' END  as Status ,dbo.convertTime(Ta.OTDURATION) AS Overtime FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e  where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between '" + SqlText(fromdate) + "' and '" + SqlText(todate) + "' ";


            // The query has no ORDER BY, so rows reach the sheet in whatever order the database
            // returns them.
            DataTable dtfetchdata = Database.ExecuteTextDataTable(conn, sql);

            DataSet ds = new DataSet();

            // With no rows nothing is written. The page then renders normally and ReportName is
            // still cleared below.
            if (dtfetchdata.Rows.Count > 0)
            {

                // The download name is a fixed string, so every export is offered as
                // EmployeeLIst.xls.
                String fileName = "EmployeeLIst.xls";


                StringWriter stringwrite = new StringWriter();
                HtmlTextWriter htmltextwrite = new HtmlTextWriter(stringwrite);
                // As in the night-shift export, the DataGrid is built only to render HTML. Its
                // automatic columns take their headers from aliases such as Employee Code, Late By
                // and Overtime.
                System.Web.UI.WebControls.DataGrid datagrid = new System.Web.UI.WebControls.DataGrid();
                datagrid.DataSource = dtfetchdata;
                datagrid.DataBind();
                datagrid.RenderControl(htmltextwrite);


                // The body is an HTML table. The Excel content type and the .xls name make Excel
                // open it as a sheet.
                Response.ContentType = "application/vnd.ms-excel";

                // No ClearContent is called first. During Page_Load nothing has been written to
                // the response yet, and Response.End stops the page before it renders its own
                // markup.
                Response.AppendHeader("Content-Disposition", "attachment; filename=" + fileName);

                this.EnableViewState = false;


                // The whole table is written as one string, with no style block ahead of it,
                // unlike the night-shift export.
                Response.Write(stringwrite.ToString());
                // Response.End stops the request here, so the ReportName reset after this block
                // does not run when a file is sent.
                Response.End();
            }

                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "DailyEmpDateWiseSummary")
            {

                // Same slash removal as the Excel export: rptfrdt must be yyyy/MM/dd to compare
                // with the style 112 text. Both bounds use rptfrdt, giving one day.
                string fromdate = Session["rptfrdt"].ToString().Replace("/", "");

                // todate repeats rptfrdt, so the BETWEEN collapses to equality on one yyyyMMdd
                // value.
                string todate = Session["rptfrdt"].ToString().Replace("/", "");

                string conn = HttpContext.Current.Session["con"].ToString();
                // The layout binds by column alias, so Leave carries the company id, BreakTime the
                // company name and LUNCHEARLYDEPARTURE the branch name. Renaming an alias breaks
                // that binding.
                string sql = "SELECT     me.EmpCode AS PayCode, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime], "+ 
                "  Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut], Ta.IN2 AS [LunchIn],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime],"+
                "  dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],"+ 
                "  Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture],"+ 
                "  dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],isnull(Ta.OTDURATION,0) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],"+ 
                "   Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate,"+ 
                " me.companyId as Leave , Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as BreakTime,"+ 
                " dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as LUNCHEARLYDEPARTURE,"+ 
                " Ta.LUNCHLATEARRIVAL,  ta.earlyarrival,ta.earlydeparture,ta.latearrival,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,Ta.OTDURATION,ta.HOURSWORKED  FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e"+
                "  where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId  and convert(varchar(10),dateoffice,112) between '" + SqlText(fromdate) + "' and '" + SqlText(todate) + "' ";
  


                DataTable dtfetchdata = Database.ExecuteTextDataTable(conn, sql);

                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                // Reuses ReportDailyperfomenceDs1, the source name the Dailyperfomence block
                // binds, so MonthlyDateWiseSummary.rdlc declares its dataset under that name.
                ReportDataSource rs = new ReportDataSource("ReportDailyperfomenceDs1", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/MonthlyDateWiseSummary.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "MonthlyOvertimeReport")
            {
                // Monthly overtime takes the rptfrdt and rpttodt text as given and passes the
                // table directly to the source.
                DataTable dtfetchdata = BusinessObject.Select_monthlyovertimeReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());


                ReportDataSource rs = new ReportDataSource("MonthlyOvertimeDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "report/MonthlyOvertimeReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "MonthlyMissPunch")
            {
                // The dataset name MonthyMissPunchDs and the layout MonthyMissPunchReport.rdlc are
                // spelled to match each other, and both must keep that spelling.
                DataTable dtfetchdata = BusinessObject.Select_MonthlyMissPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());


                ReportDataSource rs = new ReportDataSource("MonthyMissPunchDs", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "Report/MonthyMissPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "MonthlyManualPunch")
            {
                // Same call and source name as the daily manual-punch block, with rpttodt as the
                // end bound.
                DataTable dtfetchdata = BusinessObject.Select_MonthlyManualPunch(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());


                ReportDataSource rs = new ReportDataSource("MonthlyManualPunchDs", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "Report/MonthlyManualPunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "MonthlyMachinePunch")
            {
                string conn = HttpContext.Current.Session["con"].ToString();
               // Reads the mm/dd/yyyy bounds (Daily and monthly store them so) and the punch day
               // as datetime with style 101 and compares them with BETWEEN. Only card numbers of
               // employees in Temp_EmpId are matched.
               string sql = "Select ta.Tran_MachineRawPunchId,b.EmpName,b.CardNo,convert(varchar,ta.punchdatetime,103) as [PunchDate],convert(varchar(5),ta.punchdatetime,108)  as P_Day ,  ta.isManual,b.EmpCode as Paycode,ta.MachineNo  From Tran_MachineRawPunch ta ,Mst_Employee b where  b.empid in(select empid from Temp_EmpId) and  b.cardno=ta.cardno  and convert(datetime,convert(varchar,ta.punchdatetime,101),101)  between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101)" +
    "and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)   Order By  ta.punchdatetime  ";



               // Rows are ordered by punch time across all employees, not grouped by employee.
               DataTable dtfetchdata = Database.ExecuteTextDataTable(conn, sql); 

                ReportDataSource rs = new ReportDataSource("MonthlyMachinePunchDs", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "Report/MonthlyMachinePunchReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }



            if (Session["ReportName"] == "Select_LeaveDetail")
            {

                // Both bounds come from rptfrdt, so one day of leave detail is shown.
                DataTable dtfetchdata = BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rptfrdt"].ToString());

                ReportDataSource rs = new ReportDataSource("Select_LeaveDetailReportDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "Report/Select_LeaveDetailReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "RdMonthlyLeaveDetails")
            {

                // Same leave-detail call as the one-day block, but over the rptfrdt to rpttodt
                // range and with the monthly layout.
                DataTable dtfetchdata = BusinessObject.Select_LeaveDetail(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rs = new ReportDataSource("Select_LeaveDetailReportDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "Report/Monthly_LeaveDetailReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }


            if (Session["ReportName"] == "YearlyAbsent")
            {

                // Year is passed as text; a missing key throws NullReferenceException at ToString.
                DataTable dtfetchdata = BusinessObject.Select_YearlyAbsentReport(Session["Year"].ToString());

                ReportDataSource rs = new ReportDataSource("YearlyAbsentDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "Report/YearlyAbsentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "Select_YearlyLeaveBal")
            {

                // Year must be integer text here, or Convert.ToInt32 throws FormatException. The
                // yearly absent and present reports pass it as text.
                DataTable dtfetchdata = BusinessObject.Select_YearlyLeaveBal(Convert.ToInt32(Session["Year"].ToString()));

                ReportDataSource rs = new ReportDataSource("YearlyLeave_BalReportDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "Report/YearlyLeave_BalReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "YearlyPresent")
            {

                // Same text Year argument as YearlyAbsent; the present layout binds
                // YearlyPresentDataSet.
                DataTable dtfetchdata = BusinessObject.Select_YearlyPresentReport(Session["Year"].ToString());

                ReportDataSource rs = new ReportDataSource("YearlyPresentDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "Report/YearlyPresentReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }



            if (Session["ReportName"] == "MonthlyStatement")
            {

                // The salary statement layout gets the monthly attendance table under
                // SalaryReportDataSet rather than MonthlyPerformanceReportDataSet.
                DataTable dtfetchdata = BusinessObject.Select_monthlysubAttendenceReportPrint(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rs = new ReportDataSource("SalaryReportDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "Report/SalaryReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "RdEsi")
            {

                // For the salary reports rptfrdt and rpttodt must hold integer text, not dates. A
                // missing key throws NullReferenceException at ToString, and non-numeric text
                // throws FormatException.
                DataTable dtfetchdata = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));

                ReportDataSource rs = new ReportDataSource("SalaryMonthlyStatementDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "Report/ESIReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "Overtime")
            {

                // The overtime salary layout uses the same table and the same
                // SalaryMonthlyStatementDataSet name as the ESI block; only the layout file
                // differs.
                DataTable dtfetchdata = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));

                ReportDataSource rs = new ReportDataSource("SalaryMonthlyStatementDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "Report/OtSalaryReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "RdPfStatement")
            {
                // Six blocks, from RdEsi to RdpayslipV, call SelectTran_PaidSalaryDetailPrint with
                // these two integers and differ only in source name and layout.
                DataTable dtfetchdata = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));

                ReportDataSource rs = new ReportDataSource("SalaryMonthlyStatementDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "Report/PfStatementReport1.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

          

            if (Session["ReportName"] == "RdMonthlyStatement")
            {

                DataTable dtfetchdata = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));

                ReportDataSource rs = new ReportDataSource("MonthlySalaryStatementsDataSet", dtfetchdata);
                // This block, the two payslip blocks and the TDS block load their layouts from
                // SalaryReports instead of Report.
                ReportViewer1.LocalReport.ReportPath = "SalaryReports/MonthlySalaryStatements.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }
            if (Session["ReportName"] == "Rdpayslip")
            {

                DataTable dtfetchdata = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));

                ReportDataSource rs = new ReportDataSource("MonthlySalaryStatementsDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports/Monthly_PaySlip.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }
            if (Session["ReportName"] == "RdpayslipV")
            {

                DataTable dtfetchdata = BusinessObject.SelectTran_PaidSalaryDetailPrint(Convert.ToInt32(Session["rptfrdt"].ToString()), Convert.ToInt32(Session["rpttodt"].ToString()));

                ReportDataSource rs = new ReportDataSource("MonthlySalaryStatementsDataSet", dtfetchdata);
                // The V layout receives the same table and source name as the plain payslip; only
                // Monthly_PaySlipV.rdlc differs.
                ReportViewer1.LocalReport.ReportPath = "SalaryReports/Monthly_PaySlipV.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "RDTdsDetailsReport")
            {

                // FYear and TYear follow the same rule: they must be present and hold integer
                // text.
                DataTable dtfetchdata = BusinessObject.Select_TDSReport_Print(Convert.ToInt32(Session["FYear"].ToString()), Convert.ToInt32(Session["TYear"].ToString()));

                ReportDataSource rs = new ReportDataSource("TdsDetailsReportDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "SalaryReports/TdsDetailsReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }



            if (Session["ReportName"] == "OptLeaveTran")
            {

                // Leave transactions over the rptfrdt to rpttodt range, with both values passed as
                // text.
                DataTable dtfetchdata = BusinessObject.Select_LeaveTran(Session["rptfrdt"].ToString(), Session["rpttodt"].ToString());

                ReportDataSource rs = new ReportDataSource("Monthly_Leave_TransactionDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "Report/Monthly_Leave_Transaction.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";


            }

            if (Session["ReportName"] == "YearlyLeaveBalance")
            {

                // Takes characters 6-9 of rptfrdt as the year, so the value must be shaped
                // dd/MM/yyyy. Shorter text throws ArgumentOutOfRangeException. Filtering to digits
                // is what lets the year go into the SQL unquoted.
                string curyear = SqlNumberList(Session["rptfrdt"].ToString().Substring(6, 4));

                // Balance is Opening minus the year's summed LeaveValue. For example, an opening
                // of 12 with values 1, 0.5 and 2 gives 8.5. Only opening rows for YearNo with a
                // non-empty LTypeCode are listed, and each joined master table must have a match.
                string sql = "Select Distinct  Emp.EmpCode ,emp.CardNo,emp.EmpName  ,m.Opening"+
	                         ",(select isnull(sum(LeaveAmount),0) as TotalConsume from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=" + curyear + ") as Consume"+
                             ",m.Opening-(select isnull(sum(LeaveValue),0) as TotalConsume "+
		                     " from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=Emp.empid and year(DateOffice)=" + curyear + ") as Balance" +
                             ", m.LTypeCode as Leave"+
                             ",b.Branch_Name,c.CompanyName,d.Dept_Name ,desig.Desig_Name, 'temp1' as temp1,'Temp2' as temp2 ,'Temp3' as temp3,'temp4' as temp4" + 
                             " from " +
                             " Mst_LeaveOpening m  ,Mst_Employee Emp,Mst_Branch b,Mst_company c, Mst_Department d ,Mst_Designation desig " +
                            " where" +
                               " YearNo=" + curyear + "  ANd m.LTypeCode<>''"+
                              " and  Emp.BranchId=b.BranchId and emp.companyid=c.companyid and emp.DeptId=d.DeptId  and emp.DesigId=desig.desigid " +
                              " And m.empid=emp.EmpId order by emp.EmpCode  ";

                // The year appears three times in the text, each time without quotes, and every
                // copy is the same filtered value.
                DataTable dtfetchdata = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), sql);

                ReportDataSource rs = new ReportDataSource("YearlyLeaveBalanceReportDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "Report/YearlyLeaveBalanceReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";


            }


            if (Session["ReportName"] == "DailyRdPerformancewithLeave")
            {

                // Despite the Daily key, both rptfrdt and rpttodt are passed, so the range is
                // whatever those two keys hold.
                DataTable dtfetchdata = BusinessObject.MonthlyPerformanceWithLeaveReport(Session["rptfrdt"].ToString(),Session["rpttodt"].ToString());

                ReportDataSource rs = new ReportDataSource("MonthlyPerformanceLeaveReportDataSet", dtfetchdata);
                ReportViewer1.LocalReport.ReportPath = "report/DailyPerformanceLeaveReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "MonthlyBreakwisePerformance")
            {
                string conn = HttpContext.Current.Session["con"].ToString();
                // The procedure is called by name as a text command with two quoted arguments,
                // from and to.
                string sql = " Select_BreakReport_Print   '" + SqlText(Session["rptfrdt"].ToString()) + "','" + SqlText(Session["rpttodt"].ToString()) + "'";

                // SQL Server runs a procedure named as the first word of a batch without EXEC.
                // Putting any other statement ahead of the name would stop that.
                DataTable dtfetchdata = Database.ExecuteTextDataTable(conn, sql);
                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                // Both break-wise blocks bind BreaksReportDataSet; the daily one pairs it with
                // DailyBreaksReport.rdlc.
                ReportDataSource rs = new ReportDataSource("BreaksReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/BreaksReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "BreakwisePerformance")
            {
                string conn = HttpContext.Current.Session["con"].ToString();
                // The daily variant passes rptfrdt as both the from and the to argument.
                string sql = " Select_BreakReport_Print   '" + SqlText(Session["rptfrdt"].ToString()) + "','" + SqlText(Session["rptfrdt"].ToString()) + "'";

                DataTable dtfetchdata = Database.ExecuteTextDataTable(conn, sql);
                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                ReportDataSource rs = new ReportDataSource("BreaksReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "report/DailyBreaksReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);

                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";

            }

            if (Session["ReportName"] == "rdDistance")
            {

                // rptfrdt must be yyyymmdd, because it is matched as text against style 112 of
                // Punchdatetime1. Rows appear only when the card number matches an employee with
                // department, designation, branch and company.
                DataTable dtfetchdata = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112)='" + SqlText(Session["rptfrdt"].ToString()) + "'  order by G.cardno");

                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                // GpsDataSet is the source name for the distance and duration layouts, daily and
                // monthly, all kept under Gpsreport.
                ReportDataSource rs = new ReportDataSource("GpsDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSRouting.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);


                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";


            }


            if (Session["ReportName"] == "RdWorkinghrs")
            {

                // t1 is hh:mi from Punchdatetime1 and t2 is hh:mi:ss from Punchdatetime2.
                DataTable dtfetchdata = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112)='" + SqlText(Session["rptfrdt"].ToString()) + "'  order by G.cardno");

                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);


                // Same GpsDataSet name and joins as the distance block; only the t1 and t2 columns
                // and the layout differ.
                ReportDataSource rs = new ReportDataSource("GpsDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSDurationReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);


                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";


            }


            if (Session["ReportName"] == "RdOtherReport")
            {

                // Only punches with ImageData are listed. t1 joins the dd/mm/yyyy date and the
                // hh:mi time with a space. t4 is the style 108 time, hh:mi:ss, in char(10).
                DataTable dtfetchdata = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName , convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2,'t3' as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID  And ImageData is not null  And Convert(char(10),Punchdatetime,112)='" + SqlText(Session["rptfrdt"].ToString()) + "'  order by G.cardno");

                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);


                // Photo reports bind GpsPhotoReportDataSet rather than GpsDataSet, and their rows
                // come from Tran_ManualPunch_loc, not GprReportRowData.
                ReportDataSource rs = new ReportDataSource("GpsPhotoReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GpsPhotoReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);


                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";


            }

            if (Session["ReportName"] == "rdmonthlyDistance")
            {
                string conn = HttpContext.Current.Session["con"].ToString();
                // The range compares the yyyymmdd strings with style 112 text. Rows are
                // ordered by punch time, then by card.
                string sql = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,'t1' as t1,'t2' as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And Convert(char(10),Punchdatetime1,112) between  '" + SqlText(Session["rptfrdt"].ToString()) + "'  and '" + SqlText(Session["rpttodt"].ToString()) + "'  order by Punchdatetime1,G.cardno";

                DataTable dtfetchdata = Database.ExecuteTextDataTable(conn, sql);

                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                ReportDataSource rs = new ReportDataSource("GpsDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSRoutingmonthly.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);


                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";


            }


            if (Session["ReportName"] == "RdmonthlyWorkinghrs")
            {
                string conn = HttpContext.Current.Session["con"].ToString();
                // Unlike rdmonthlyDistance, this range reads the bounds as mm/dd/yyyy with style
                // 101 and compares datetimes. The same rptfrdt and rpttodt text cannot serve both
                // blocks: yyyymmdd suits the distance range and mm/dd/yyyy suits this one.
                string sql = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(5),G.Punchdatetime1,108) as t1,convert(char(8),G.Punchdatetime2,108) as t2,'t3' as t3,'t4' as t4,'t5' as t5 from GprReportRowData  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID And convert(datetime,Convert(char(10),Punchdatetime1,101),101) between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101) and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)  order by Punchdatetime1,G.cardno";

                DataTable dtfetchdata = Database.ExecuteTextDataTable(conn, sql);

                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                ReportDataSource rs = new ReportDataSource("GpsDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GPSDurationMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);


                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";


            }

            if (Session["ReportName"] == "RdmonthlyOtherReport")
            {

                string conn = HttpContext.Current.Session["con"].ToString();
                // Uses the style 101 datetime range, like the monthly duration block, so rptfrdt
                // and rpttodt must be mm/dd/yyyy. Only punches with ImageData are listed, ordered
                // by time and then by card.
                string sql = "select G.*,E.empname,e.empcode,e.phoneno,Dis.Desig_name,D.dept_name,b.Branch_Name,c.companyName ,convert(char(10),G.Punchdatetime,103) +' '+ convert(char(5),G.Punchdatetime,108) as t1,convert(char(8),G.Punchdatetime,108) as t2,'t3' as t3,convert(char(10),g.punchdatetime,108) as t4,g.location  as t5 from Tran_ManualPunch_loc  G, mst_employee E, Mst_department  d,Mst_designation Dis,Mst_Branch B,Mst_company c Where e.cardno=G.cardno And e.deptid=d.deptid And e.DesigID=Dis.DesigID And e.branchId=b.branchID And e.companyId=c.companyID  And ImageData is not null  And convert(datetime,Convert(char(10),Punchdatetime,101),101) between convert(datetime,'" + SqlText(Session["rptfrdt"].ToString()) + "',101) and convert(datetime,'" + SqlText(Session["rpttodt"].ToString()) + "',101)  order by Punchdatetime,G.cardno";

                DataTable dtfetchdata = Database.ExecuteTextDataTable(conn, sql);

                DataSet ds = new DataSet();
                ds.Tables.Add(dtfetchdata);

                ReportDataSource rs = new ReportDataSource("GpsPhotoReportDataSet", ds.Tables[0]);
                ReportViewer1.LocalReport.ReportPath = "Gpsreport/GpsPhotoMonthlyReport.rdlc";
                ReportViewer1.LocalReport.DataSources.Add(rs);


                ReportViewer1.Visible = true;
                ReportViewer1.LocalReport.Refresh();
                Session["ReportName"] = "";


            }




        }
    }
    /// <summary>
    /// Ignores session and always redirects to EmployeeProfile.aspx; Redirect(string) ends the
    /// response there.
    /// </summary>
    protected void cmdcancel_Click(object sender, EventArgs e)
    {

       
        Response.Redirect("EmployeeProfile.aspx");

    }
    /// <summary>
    /// The target is whatever page name was last stored in session under pagename, so the same
    /// button can lead to different pages.
    /// </summary>
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        // Session must hold pagename; a missing key throws NullReferenceException at ToString.
        Response.Redirect(Session["pagename"].ToString());

    }
}
