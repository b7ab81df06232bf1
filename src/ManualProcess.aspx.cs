/*
 * Lets a user narrow employees by company, branch, department and designation, then runs
 * attendance processing for the chosen employees over a date range. On the first request,
 * Page_Load loads label text from an XML language file, checks a right in the user's permission
 * list, and binds the company, branch, department, designation and employee check lists from
 * queries limited by the session's permission lists. Selection events rebuild the shared qry1–qry4
 * filter fragments and rebind the lists that depend on them. cmdShowReport_Click fills temp_empid
 * with employee ids, then runs the duty register, attendance, late-arrival and overtime steps for
 * each id. The ExportExcel methods fill Aspose.Excel templates and send the workbook as the
 * response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Xml;
using Aspose.Excel;

public partial class ManualProcess : System.Web.UI.Page
{
       
    /// <summary>
    /// Running sum of durations. In ExportExcelTeaBreak it holds the second tea break of each
    /// employee block and is reset to zero after its total is written. Page_Load also sets it to
    /// zero on the first request.
    /// </summary>
    public TimeSpan totaltime=TimeSpan.Parse("00:00:00");
    /// <summary>
    /// Companion sum to totaltime. It collects the first tea break durations in ExportExcelTeaBreak
    /// and the lunch durations in ExportExcelLunchBreak. The tea export resets it after writing a
    /// block total.
    /// </summary>
    public TimeSpan totaltime1 = TimeSpan.Parse("00:00:00");
    /// <summary>
    /// Fourth filter fragment for the employee queries. Page_Load sets it to "empid=empid " when
    /// the other fragments are empty. fillemployeeDesig and cmdShowReport_Click set it to a DesigID
    /// list, and fillemployee clears it.
    /// </summary>
    public string qry4 = "";
    /// <summary>
    /// Company, branch and department filter fragments shared by the list builders. Every builder
    /// overwrites them before use, so their values last only until the next builder runs in the
    /// same request.
    /// </summary>
    public string qry1, qry2, qry3;
    /// <summary>
    /// Sends the user to welcome.aspx unless right 33 appears in their comma-separated permission
    /// string. Any exception inside is swallowed, so a failed lookup leaves the user on the page.
    /// </summary>
    private void CheckRights()
    {
        DataTable MyDataTable;
        String permissions = "";

        try
        {
            // A uid of "emp" skips the user table and uses a fixed permission list. Every other
            // uid is placed straight into the SQL text as the User_Id value.
            if (Session["uid"].ToString() != "emp")
            {
                MyDataTable = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
                // Reads only the "per" column of the first matching row. An empty result makes
                // Rows[0] throw, which the outer catch absorbs, so no redirect happens.
                permissions = MyDataTable.Rows[0]["per"].ToString();
            }
            else
            {
                permissions = "21,42,43,52,27";
            }
            
          

            Int32 rightId = 33;
            string token = "";
            bool hasRight = false;
            // Walks the string one character at a time and collects digits into token. A token is
            // compared only when a comma follows it. For "21,42,43,52,27", the values 21, 42, 43
            // and 52 are compared with 33, and no match is found.
            foreach (var item in permissions)
            {
                if (item.ToString() == ",")
                {
                    // Convert.ToInt32 throws on an empty token, for example when two commas are
                    // adjacent. The catch then ends the check without a redirect.
                    if (rightId == (Convert.ToInt32(token)))
                    {
                        hasRight = true;
                    }
                    token = "";
                }
                else
                {
                    // Trim drops spaces, so "21, 42" still yields the tokens 21 and 42.
                    token = token + item.ToString().Trim();
                }
            }
            if (hasRight == false)
            {
                Response.Redirect("welcome.aspx");
            }
        }
        catch (Exception ex0)
        {
        }
        finally
        {

        }
    }


    /// <summary>
    /// Selects every item in each list whose "all" option is checked. SelectAllCommany covers
    /// companies, Allshift covers branches, AllDesignation covers departments, RadioButton1 covers
    /// designations and optAllemployee covers employees. Radios that are not checked leave their
    /// list's selections as they were.
    /// </summary>
    private void checkall()
    {
        if (SelectAllCommany.Checked == true)
        {
            foreach (ListItem items in this.chkcompanylist.Items)
            {

                items.Selected = true;
            }
        }
        if (Allshift.Checked == true)
        {
            foreach (ListItem items in this.Chkshiftlist.Items)
            {

                items.Selected = true;
            }
        }
        if (AllDesignation.Checked == true)
        {
            foreach (ListItem items in this.chkdepartmentlist.Items)
            {

                items.Selected = true;
            }
        }
        if (RadioButton1.Checked == true)
        {
            foreach (ListItem items in this.ChkDesignationList.Items)
            {

                items.Selected = true;
            }
        }
        if (optAllemployee.Checked == true)
        {
            foreach (ListItem items in this.chkemployeelist.Items)
            {

                items.Selected = true;
            }
        }
    }
   
    /// <summary>
    /// The setup runs only when IsPostBack is false. Later postbacks rely on view state for list
    /// contents and let the event handlers rebuild the dependent lists.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        
        // Tells browsers and proxies not to cache the page, so the date boxes and lists are
        // rebuilt on each visit rather than served from cache.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        Title = "Transaction->Attendance Process";
        if (!IsPostBack)
        {
           
            // Database.menutype selects the layout class of the container element. "H" gives a
            // full-width fluid container, and any other value gives a fixed-width one.
            if (Database.menutype == "H")
            {
                manualprocess.Attributes.Add("class", "container-fluid");
            }
            else
            {
                manualprocess.Attributes.Add("class", "container");
            }
            if (Session["language"] != null)
            {



                String Filename = Session["language"].ToString().Trim();

                // The language name from the session becomes the file name under App_Data. For
                // example, "English" reads App_Data/English.xml. The file must contain a
                // ManualProcess table with one row whose columns match the label keys below.
                XmlTextReader xmlreader = new XmlTextReader(Server.MapPath("~/App_Data/" + Filename + ".xml"));
                // Clearing XmlResolver stops the reader from fetching external DTDs or entities
                // while the language file is parsed.
                xmlreader.XmlResolver = null;
                DataSet TimeWatchDataSet = new DataSet();
                TimeWatchDataSet.ReadXml(xmlreader);
               
                xmlreader.Close();
                // Labels are replaced only when the XML produced at least one table. A missing
                // ManualProcess table or column still throws, because this block has no try.
                if (TimeWatchDataSet.Tables.Count != 0)
                {
                  

                    lblManualProcess.Text = TimeWatchDataSet.Tables["ManualProcess"].Rows[0]["lblManualProcess"].ToString();
                    lblFromDate.Text = TimeWatchDataSet.Tables["ManualProcess"].Rows[0]["lblFromDate"].ToString();
                    lblToDate.Text = TimeWatchDataSet.Tables["ManualProcess"].Rows[0]["lblToDate"].ToString();
                    lblSelectionBy.Text = TimeWatchDataSet.Tables["ManualProcess"].Rows[0]["lblSelectionBy"].ToString();
                    lblCompanySelectAllDeSelectAll.Text = TimeWatchDataSet.Tables["ManualProcess"].Rows[0]["lblcompanySelectAllDeSelectAll"].ToString();
                    lblbranchSelectAllDeSelectAll.Text = TimeWatchDataSet.Tables["ManualProcess"].Rows[0]["lblbranchSelectAllDeSelectAll"].ToString();
                    lblDepartmentSelectAllDeSelectAll.Text = TimeWatchDataSet.Tables["ManualProcess"].Rows[0]["lbldeptSelectAllDeSelectAll"].ToString();
                    lblDesignationSelectAlDeSelectAll.Text = TimeWatchDataSet.Tables["ManualProcess"].Rows[0]["lblDesignationSelectAllDeSelectAll"].ToString();
                    lblEmployeeSelectAllDeSelectAll.Text = TimeWatchDataSet.Tables["ManualProcess"].Rows[0]["lblemployeeSelectAllDeSelectAll"].ToString();
                    lblAllCompany.Text = TimeWatchDataSet.Tables["ManualProcess"].Rows[0]["lblAllCompany"].ToString();
                    lblFewCompany.Text = TimeWatchDataSet.Tables["ManualProcess"].Rows[0]["lblFewCompany"].ToString();
                    lblAllBranch.Text = TimeWatchDataSet.Tables["ManualProcess"].Rows[0]["lblAllBranch"].ToString();
                    lblFewBranch.Text = TimeWatchDataSet.Tables["ManualProcess"].Rows[0]["lblFewBranch"].ToString();
                    lblAllDepartment.Text = TimeWatchDataSet.Tables["ManualProcess"].Rows[0]["lblAllDepartment"].ToString();
                    lblFewDepartment.Text = TimeWatchDataSet.Tables["ManualProcess"].Rows[0]["lblFewDepartment"].ToString();
                    lblAllDesignation.Text = TimeWatchDataSet.Tables["ManualProcess"].Rows[0]["lblAllDesignation"].ToString();
                    lblFewDesignation.Text = TimeWatchDataSet.Tables["ManualProcess"].Rows[0]["lblFewDesignation"].ToString();
                    lblAllemployee.Text = TimeWatchDataSet.Tables["ManualProcess"].Rows[0]["lblAllemployee"].ToString();
                    lblFewEmployee.Text = TimeWatchDataSet.Tables["ManualProcess"].Rows[0]["lblFewEmployee"].ToString();
                    cmdShowReport.Text = TimeWatchDataSet.Tables["ManualProcess"].Rows[0]["cmdShowReport"].ToString();
                    btnClose.Text = TimeWatchDataSet.Tables["ManualProcess"].Rows[0]["cmdclose"].ToString();
                   
                }
            }
            // For Persian, the Gregorian date boxes are hidden and Panel1 and Panel6 are shown
            // instead. cmdShowReport_Click then converts txtdate1 and txttodate1 back into the
            // hidden dd/MM/yyyy boxes before processing.
            if (Convert.ToString(Session["language"]) == "Persian")
            {
                txttodate.Visible = false;
                txtdate.Visible = false;
                Panel1.Visible = true;
                Panel6.Visible = true;
            }
            totaltime = TimeSpan.Parse("00:00:00");
            totaltime1 = TimeSpan.Parse("00:00:00");
            Aspose.Excel.License license = new Aspose.Excel.License();
            license.SetLicense((Stream)null);
            // Both date boxes start at today in dd/MM/yyyy. Every later date step slices these
            // strings by position: day from 0–1, month from 3–4, year from 6–9. The boxes must
            // keep this exact layout.
            this.txttodate.Text = this.txtdate.Text = String.Format("{0:dd/MM/yyyy}", DateTime.Now);
            this.txtdate.Text = this.txtdate.Text = String.Format("{0:dd/MM/yyyy}", DateTime.Now);

            // CheckRights runs before the null check on uid. A missing uid makes its ToString call
            // throw inside CheckRights' try, and the check below then sends the user to
            // Default.aspx.
            CheckRights();
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            String comp = "";
            DataTable MyDataTable;
            // Company_per is read without a null check and is placed inside the IN list. It must
            // hold comma-separated numeric company ids. When it is empty, the company list stays
            // unbound.
            if (Session["Company_per"].ToString().Length > 0)
            {

                comp = Session["Company_per"].ToString();
                MyDataTable = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select Distinct CompanyId,Companyname from dbo.Mst_Company where   CompanyId in(" + comp + ")  order By CompanyId ");
                chkcompanylist.DataSource = MyDataTable;
                // Column 1 (the name) becomes the visible text and column 0 (the id) becomes each
                // item's value. The filter builders later read these values back into IN lists.
                chkcompanylist.DataTextField = MyDataTable.Columns[1].ToString();
                chkcompanylist.DataValueField = MyDataTable.Columns[0].ToString();
                chkcompanylist.DataBind();
            }
            String comp1 = "";
            // A missing or empty Branch_per becomes "0", so the branch query reads "BranchId
            // in(0)". This keeps the SQL valid when the session grants no branches.
            if (Session["Branch_per"] != null)
            {
                comp1 = Session["Branch_per"].ToString();
                if (comp1.Length == 0)
                {
                    comp1 = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
                comp1 = "0";
            }
            
            // Chkshiftlist holds branches, not shifts, sorted by branch name. Its item values are
            // the BranchId values used by every branch filter on the page.
            String StrQuery1 = "Select  BranchId,Branch_name from   dbo.Mst_Branch where BranchId in(" + comp1 + ") Order By  Branch_Name ";
            DataTable MyDataTable1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), StrQuery1);
            Chkshiftlist.DataSource = MyDataTable1;
            Chkshiftlist.DataTextField = MyDataTable1.Columns[1].ToString();
            Chkshiftlist.DataValueField = MyDataTable1.Columns[0].ToString();
            Chkshiftlist.DataBind();

            // Only departments that have at least one employee in a permitted branch are listed.
            // The subquery ties the department list to Branch_per.
            String StrQuery2 = "Select Distinct * from dbo.mst_Department  where Deptid in(Select Distinct DeptID  from dbo.mst_employee Where  BranchId in(" + comp1 + ")) order by Dept_Name";
            DataTable MyDataTable2 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), StrQuery2);
            chkdepartmentlist.DataSource = MyDataTable2;
            chkdepartmentlist.DataTextField = MyDataTable2.Columns[1].ToString();
            chkdepartmentlist.DataValueField = MyDataTable2.Columns[0].ToString();
            chkdepartmentlist.DataBind();

            // The designation list is not limited by any permission and shows every row of
            // mst_designation.
            String StrQuery3 = "Select Distinct * from dbo.mst_designation  order by Desig_name";
            DataTable MyDataTable3 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), StrQuery3);
            ChkDesignationList.DataSource = MyDataTable3;
            ChkDesignationList.DataTextField = MyDataTable3.Columns[1].ToString();
            ChkDesignationList.DataValueField = MyDataTable3.Columns[0].ToString();
            ChkDesignationList.DataBind();
            qry1 = "";
            qry2 = "";
            qry3 = "";

            // The employee list can be edited only in "few employees" mode. In "all employees"
            // mode it is disabled, so its selections cannot be changed.
            if (optFewEmployee.Checked == true)
            {
                this.chkemployeelist.Enabled = true;
            }
            if (optAllemployee.Checked == true)
            {
                this.chkemployeelist.Enabled = false;
            }

            
            // Fragment pattern used throughout: each selected value plus a comma is appended, and
            // then the last comma is removed. If nothing was added, "NULL" is appended instead.
            // Selected ids 3 and 7 give "companyid in(3,7)". No selection gives "companyid
            // in(NULL)", which matches no row in SQL.
            if (FewCompany.Checked == true)
            {
                qry1 = "companyid in(";
                foreach (ListItem item in chkcompanylist.Items)
                {
                    if (item.Selected == true)
                    {
                        qry1 = qry1 + item.Value + ",";
                    }
                }
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ')';
            }
            else
            {
                qry1 = "";
            }

           

            // Here the branch filter follows Allshift1, not the Allshift radio. Unlike qry1, this
            // fragment starts with "and ".
            if (Allshift1.Checked == true)
            {
                qry2 = "and BranchID in(";
                foreach (ListItem item in Chkshiftlist.Items)
                {
                    if (item.Selected == true)
                    {
                        qry2 = qry2 + item.Value + ",";
                    }
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ')';

            }
           
            else
            {
                qry2 = "";

            }
            
            // The department filter follows optfewDesignation and reads the department check list.
            if (optfewDesignation.Checked == true)
            {
                qry3 = "and deptid in(";
                foreach (ListItem item in chkdepartmentlist.Items)
                {
                    if (item.Selected == true)
                    {
                        qry3 = qry3 + item.Value + ",";
                    }
                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ')';

            }
            else
            {
                qry3 = "";

            }

            qry4 = "";

            // When no fragment was built, "empid=empid " fills the spot after the query's trailing
            // "and ". It holds for every row whose empid is not null.
            if (qry1.Length == 0 && qry2.Length == 0 && qry3.Length == 0)
            {
                qry4 = "empid=empid ";
            }

            {
                try
                {
                    // Re-reads Branch_per with the same "0" default as above. The value is placed
                    // directly into the employee query's branchid IN list.
                    if (Session["Branch_per"] != null)
                    {
                        comp1 = Session["Branch_per"].ToString();
                        if (comp1.Length == 0)
                        {
                            comp1 = "0";
                        }
                    }
                    else
                    {
                        Session["Branch_per"] = "0";
                    }


                    // The displayed name is the lower-cased employee name followed by the code in
                    // brackets. For example, "ABC" with code "E01" shows as "abc(E01)". Only
                    // employees with active=1 and a ReginDate shorter than 1 character are listed.
                    // A failing query leaves the list empty, because the catch is empty.
                    DataTable MyDataTable4 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select empid,LOWER(empname) +'('+Empcode +')'   as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<1 and branchid in(" + comp1 + ") and " + qry1 + qry2 + qry3 + qry4 + " Order By Empname");

                    chkemployeelist.DataSource = MyDataTable4;
                    chkemployeelist.DataTextField = MyDataTable4.Columns[1].ToString();
                    chkemployeelist.DataValueField = MyDataTable4.Columns[0].ToString();
                    chkemployeelist.DataBind();
                }
                catch (Exception ex2)
                {
                }
                finally
                {

                }
            }
        }
    }

    /// <summary>
    /// Builds an out-duty sheet from the OutDutyReport.xls template and streams it to the browser.
    /// The inputFile and outputFile arguments are not read. Data comes from the date boxes and from
    /// Select_BreakSummaryReport with mode argument 3.
    /// </summary>
    private void ExportExcelOutDuty(string inputFile, string outputFile)
    {
        String fromdate = "";
        String Dttodate = "";
        // Reorders dd/MM/yyyy into yyyy/MM/dd by fixed positions: year from 6–9, month from 3–4,
        // day from 0–1. Shorter text makes Substring throw, and nothing here catches it.
        fromdate = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
        Dttodate = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);

        DataTable MyDataTable1 = TelreVo.BusinessObject.Select_BreakSummaryReport(fromdate, Dttodate, 3);



        Aspose.Excel.Excel xls = new Aspose.Excel.Excel();



        // Server.MapPath resolves the application's Template folder, and the workbook is opened
        // from the template there. Writes below land on the template's first sheet.
        string str1 = Server.MapPath("~/Template/");
        string str2 = str1 + "OutDutyReport.xls";
        xls.Open(str2);
        // Data starts at sheet row 2. Row 0 holds the title written below, and row 1 is left to
        // the template's header.
        int i = 2;







        Aspose.Excel.Worksheet sheet1;
        sheet1 = xls.Worksheets[0];

        int rows = MyDataTable1.Rows.Count;
        int cols = MyDataTable1.Columns.Count;

        int j = 0;
        // Reorders the same text into MM/dd/yyyy for DateTime.Parse. The parse uses the server's
        // current culture, so it succeeds only where that culture reads month first.
        fromdate = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
        Dttodate = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);

        DateTime d1 = DateTime.Parse(fromdate);
        DateTime d2 = DateTime.Parse(Dttodate);
        TimeSpan span1 = d2 - d1;
        int days = span1.Days;
        sheet1.Cells[0, 0].PutValue("Out Duty  report for the perid :" + txtdate.Text + " To" + txttodate.Text );
       


        int rows1 = MyDataTable1.Rows.Count;
        j = 0;
        // Each block starts at row k, and the step is the TotalEMp value of row k+1. For every
        // block, the inner loop handles TotalEMp/2 out/in pairs. With TotalEMp 6, three pairs fill
        // columns 2–4 and j advances six rows.
        for (int k = 0; k <= (rows - 1); k = k + Convert.ToInt32(MyDataTable1.Rows[k + 1]["TotalEMp"].ToString()))
        {
            Int32 row = 0;

            for (Int32 cc = 1; cc <= Convert.ToInt32(MyDataTable1.Rows[k + 1]["TotalEMp"].ToString()) / 2; cc++)
            {
                // Any failure while reading or parsing a pair is swallowed, and the rest of that
                // pair's cells stay empty. j still advances by two, so the next pair keeps its
                // alignment.
                try
                {
                    if (cc == 1)
                    {
                        // The employee code and name are written only for the first pair, in
                        // columns 0 and 1 of the block's first row.
                        sheet1.Cells[i, 0].PutValue(MyDataTable1.Rows[j]["Empcode"].ToString());
                        sheet1.Cells[i, 1].PutValue(MyDataTable1.Rows[j]["Empname"].ToString());
                    }
                    sheet1.Cells[i, cc + 1].PutValue(MyDataTable1.Rows[j]["OfficeDate"].ToString());
                    sheet1.Cells[i + 1, 1].PutValue("InTime");
                    sheet1.Cells[i + 1, cc + 1].PutValue(MyDataTable1.Rows[j]["T1"].ToString());
                    // The second punch of the pair (row j+1) goes on the OutTime row under the
                    // same date column as the first punch.
                    sheet1.Cells[i + 2, cc + 1].PutValue(MyDataTable1.Rows[j + 1]["T1"].ToString());

                    TimeSpan tea1 = TimeSpan.Parse(MyDataTable1.Rows[j]["T1"].ToString());
                    TimeSpan tea2 = TimeSpan.Parse(MyDataTable1.Rows[j + 1]["T1"].ToString());
                    // The duration is the second T1 minus the first. For example, 13:10 and 12:40
                    // give 00:30:00, and reversed punches give a negative TimeSpan.
                    TimeSpan tea3 = tea2.Subtract(tea1);
                    sheet1.Cells[i + 2, 1].PutValue("OutTime");
                    sheet1.Cells[i + 3, 1].PutValue(" Duration");
                    sheet1.Cells[i + 3, cc+1].PutValue(tea3.ToString());
                
                }
                catch (Exception ex1)
                {
                }
                j = j + 2;
                row++;

            }


            // Moves the sheet cursor down by the TotalEMp value of row k. The loop header steps k
            // by the value of row k+1.
            i = i + Convert.ToInt32(MyDataTable1.Rows[k]["TotalEMp"].ToString());

        }

        // The workbook is saved in Excel 2000 format into memory and written to the response as an
        // attachment. It is sent before the download script below is registered.
        MemoryStream stream = new MemoryStream();
        xls.Save(stream, Aspose.Excel.FileFormatType.Excel2000);


        Response.ContentType = "application/vnd.ms-excel";
        Response.AddHeader("content-disposition", "attachment; filename=" + "PatientDetails.xls");
        Response.BinaryWrite(stream.ToArray());
        stream.Dispose();
      

        Random rnd = new Random(System.DateTime.Now.Millisecond);
        String FileName = "Worker_WorkingDuration.xls";
        string FilePath = Server.MapPath("ExcelReport");
        string OutputSaveFile = FilePath + "\\" + FileName;
        // OpenOrCreate followed by an immediate close writes nothing. An existing
        // Worker_WorkingDuration.xls keeps its content, and a new one is created empty.
        FileStream fstream = new FileStream(OutputSaveFile, FileMode.OpenOrCreate, FileAccess.Write);
        StreamWriter writer = new StreamWriter(fstream);
        writer.Close();
        fstream.Close();
        // The startup script sends the browser to download.aspx with the file name and a
        // forward-slash copy of the physical path. The "FD" key makes sure the script is
        // registered only once per request.
        String fileopen = "<script>location.href='download.aspx?fn=" + FileName + "&fp=" + OutputSaveFile.Replace("\\", "/") + "';</script>";
        if (!(IsStartupScriptRegistered("FD")))
            RegisterStartupScript("FD", fileopen);
    } 
    /// <summary>
    /// Lunch-break variant of the break export. It uses Select_BreakSummaryReport with mode 2 and
    /// the TeaBreakReport.xls template. Each block writes one out/in pair.
    /// </summary>
    private void ExportExcelLunchBreak(string inputFile, string outputFile)
    {
        String fromdate = "";
        String Dttodate = "";
        fromdate = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
        Dttodate = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);

        DataTable MyDataTable1 = TelreVo.BusinessObject.Select_BreakSummaryReport(fromdate, Dttodate, 2);



        Aspose.Excel.Excel xls = new Aspose.Excel.Excel();



        string str1 = Server.MapPath("~/Template/");
        string str2 = str1 + "TeaBreakReport.xls";
        xls.Open(str2);
        int i = 2;







        Aspose.Excel.Worksheet sheet1;
        sheet1 = xls.Worksheets[0];

        int rows = MyDataTable1.Rows.Count;
        int cols = MyDataTable1.Columns.Count;

        int j = 0;
        fromdate = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
        Dttodate = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);

        DateTime d1 = DateTime.Parse(fromdate);
        DateTime d2 = DateTime.Parse(Dttodate);
        TimeSpan span1 = d2 - d1;
        int days = span1.Days;
        sheet1.Cells[0, 0].PutValue("Lunch Break  report for the perid :" + txtdate.Text + " To" + txttodate.Text);
        

        // The loop bound is one less than the row count. Together with k <= rows1 - 1, the last
        // row can never start a block.
        int rows1 = MyDataTable1.Rows.Count - 1;
        j = 0;
        // Unlike the out-duty export, the step here is the TotalEMp value of row k itself.
        for (int k = 0; k <= (rows1 - 1); k = k + Convert.ToInt32(MyDataTable1.Rows[k]["TotalEMp"].ToString()))
        {
            // Runs once, so each block yields exactly one date column (column 2) and one lunch
            // duration.
            for (Int32 cc = 1; cc <= 1; cc++)
            {
                try
                {

                    if (cc == 1)
                    {
                        sheet1.Cells[i, 0].PutValue(MyDataTable1.Rows[j]["Empcode"].ToString());
                        sheet1.Cells[i, 1].PutValue(MyDataTable1.Rows[j]["Empname"].ToString());
                    }
                    sheet1.Cells[i, cc + 1].PutValue(MyDataTable1.Rows[j]["OfficeDate"].ToString());
                    sheet1.Cells[i + 1, 1].PutValue("OutTime1");
                    sheet1.Cells[i + 1, cc + 1].PutValue(MyDataTable1.Rows[j]["T1"].ToString());
                    sheet1.Cells[i + 2, cc + 1].PutValue(MyDataTable1.Rows[j + 1]["T1"].ToString());

                    TimeSpan tea1 = TimeSpan.Parse(MyDataTable1.Rows[j]["T1"].ToString());
                    TimeSpan tea2 = TimeSpan.Parse(MyDataTable1.Rows[j + 1]["T1"].ToString());
                    TimeSpan tea3 = tea2.Subtract(tea1);
                    // Lunch durations are added into totaltime1. This method writes no total cell.
                    totaltime1 = totaltime1 + tea3;
                    sheet1.Cells[i + 2, 1].PutValue("InTime1");
                    sheet1.Cells[i + 3, 1].PutValue("Lunch Duration");
                    sheet1.Cells[i + 3, cc + 1].PutValue(tea3.ToString());
                    
                }
                catch (Exception ex1)
                {
                }


                j = j + 2;

            }
           

             // Each block takes eight sheet rows, whatever the TotalEMp value is, so employees
             // line up at rows 2, 10, 18 and so on.
             i = i + 8;
        }

        MemoryStream stream = new MemoryStream();
        xls.Save(stream, Aspose.Excel.FileFormatType.Excel2000);


        Response.ContentType = "application/vnd.ms-excel";
        Response.AddHeader("content-disposition", "attachment; filename=" + "PatientDetails.xls");
        Response.BinaryWrite(stream.ToArray());
        stream.Dispose();
      

        Random rnd = new Random(System.DateTime.Now.Millisecond);
        String FileName = "Worker_WorkingDuration.xls";
        string FilePath = Server.MapPath("ExcelReport");
        string OutputSaveFile = FilePath + "\\" + FileName;
        FileStream fstream = new FileStream(OutputSaveFile, FileMode.OpenOrCreate, FileAccess.Write);
        StreamWriter writer = new StreamWriter(fstream);
        writer.Close();
        fstream.Close();
        String fileopen = "<script>location.href='download.aspx?fn=" + FileName + "&fp=" + OutputSaveFile.Replace("\\", "/") + "';</script>";
        if (!(IsStartupScriptRegistered("FD")))
            RegisterStartupScript("FD", fileopen);
    }
    /// <summary>
    /// Tea-break export. It uses Select_BreakSummaryReport with mode 1 and the TeaBreakReport.xls
    /// template. Every inner step reads four rows: two out/in pairs for the first and second tea
    /// break.
    /// </summary>
    private void ExportExcelTeaBreak(string inputFile, string outputFile)
    {
        String fromdate = "";
        String Dttodate = "";
        fromdate = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
        Dttodate = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);

        DataTable MyDataTable1 = TelreVo.BusinessObject.Select_BreakSummaryReport(fromdate, Dttodate,1);



        Aspose.Excel.Excel xls = new Aspose.Excel.Excel();



        string str1 = Server.MapPath("~/Template/");
        string str2 = str1 + "TeaBreakReport.xls";
        xls.Open(str2);
        int i = 2;







        Aspose.Excel.Worksheet sheet1;
        sheet1 = xls.Worksheets[0];

        int rows = MyDataTable1.Rows.Count;
        int cols = MyDataTable1.Columns.Count;

        int j = 0;
        fromdate = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
        Dttodate = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);

        DateTime d1 = DateTime.Parse(fromdate);
        DateTime d2 = DateTime.Parse(Dttodate);
        TimeSpan span1 = d2 - d1;
        // days is the whole-day span from the from-date to the to-date. It places the "Total
        // Duration" column at days + 4. For example, a two-day span puts totals in column 6.
        int days = span1.Days;
        sheet1.Cells[0, 0].PutValue("Tea Break  report for the perid :" + txtdate.Text + " To" + txttodate.Text );
        

        int rows1 = MyDataTable1.Rows.Count;
        j = 0; 
        for (int k = 0; k <= (rows1 - 1); k = k + Convert.ToInt32(MyDataTable1.Rows[k]["TotalEMp"].ToString()))
        {
            // Two steps per block, and each step moves the cursor eight rows down and four data
            // rows forward.
            for (Int32 cc = 1; cc <= 2; cc++)
            {
                try
                {

                    if (cc == 1)
                    {
                        sheet1.Cells[i, 0].PutValue(MyDataTable1.Rows[j]["Empcode"].ToString());
                        sheet1.Cells[i, 1].PutValue(MyDataTable1.Rows[j]["Empname"].ToString());
                    }
                    sheet1.Cells[i, cc + 1].PutValue(MyDataTable1.Rows[j]["OfficeDate"].ToString());
                    sheet1.Cells[i + 1, 1].PutValue("OutTime1");
                    sheet1.Cells[i + 1, cc + 1].PutValue(MyDataTable1.Rows[j]["T1"].ToString());
                    sheet1.Cells[i + 2, cc + 1].PutValue(MyDataTable1.Rows[j + 1]["T1"].ToString());

                    TimeSpan tea1 = TimeSpan.Parse(MyDataTable1.Rows[j]["T1"].ToString());
                    TimeSpan tea2 = TimeSpan.Parse(MyDataTable1.Rows[j + 1]["T1"].ToString());
                    TimeSpan tea3 = tea2.Subtract(tea1);
                    // The first break is summed into totaltime1, and the second break is summed
                    // into totaltime further down. Both are written and reset when the block's
                    // last step is reached.
                    totaltime1 = totaltime1 + tea3;
                    sheet1.Cells[i + 2, 1].PutValue("InTime1");
                    sheet1.Cells[i + 3, 1].PutValue("Tea Dur1");
                    sheet1.Cells[i + 3, cc + 1].PutValue(tea3.ToString());


                    // Rows j+2 and j+3 hold the second break's out and in punches, written on
                    // sheet rows i+4 and i+5.
                    sheet1.Cells[i + 4, cc + 1].PutValue(MyDataTable1.Rows[j + 2]["T1"].ToString());
                    sheet1.Cells[i + 4, 1].PutValue("OutTime2");

                    sheet1.Cells[i + 5, cc + 1].PutValue(MyDataTable1.Rows[j + 3]["T1"].ToString());
                    sheet1.Cells[i + 5, 1].PutValue("InTime2");
                    sheet1.Cells[i + 6, 1].PutValue("Tea Dur2");

                    tea1 = TimeSpan.Parse(MyDataTable1.Rows[j + 2]["T1"].ToString());
                    tea2 = TimeSpan.Parse(MyDataTable1.Rows[j + 3]["T1"].ToString());
                    tea3 = tea2.Subtract(tea1);
                    totaltime = totaltime + tea3;
                    sheet1.Cells[i + 6, cc + 1].PutValue(tea3.ToString());

                    // The block total is written when cc equals TotalEMp of row k+1 divided by 4.
                    // With TotalEMp 8 this happens at cc 2, and with TotalEMp 4 at cc 1. If no
                    // step matches, the sums carry into the next block.
                    if (cc == Convert.ToInt32(MyDataTable1.Rows[k + 1]["TotalEMp"].ToString()) / 4)
                    {
                        sheet1.Cells[1, days + 4].PutValue("Total Duration");
                        sheet1.Cells[i + 3, days + 4].PutValue(totaltime1.ToString());
                      
                        // Resetting after writing keeps the next block's totals from including
                        // this block's durations.
                        totaltime1 = TimeSpan.Parse("00:00:00");
                        sheet1.Cells[i + 6, days + 4].PutValue(totaltime.ToString());
                        totaltime = TimeSpan.Parse("00:00:00");
                      
                    }
                }
                catch (Exception ex1)
                {
                }


                j = j + 4;
                // Each step gets its own eight-row band. Labels and durations for both breaks sit
                // at offsets 1 to 6 inside it.
                i = i + 8;
            }
        }

        MemoryStream stream = new MemoryStream();
        xls.Save(stream, Aspose.Excel.FileFormatType.Excel2000);


        Response.ContentType = "application/vnd.ms-excel";
        Response.AddHeader("content-disposition", "attachment; filename=" + "PatientDetails.xls");
        Response.BinaryWrite(stream.ToArray());
        stream.Dispose();
       

        Random rnd = new Random(System.DateTime.Now.Millisecond);
        String FileName = "Worker_WorkingDuration.xls";
        string FilePath = Server.MapPath("ExcelReport");
        string OutputSaveFile = FilePath + "\\" + FileName;
        FileStream fstream = new FileStream(OutputSaveFile, FileMode.OpenOrCreate, FileAccess.Write);
        StreamWriter writer = new StreamWriter(fstream);
        writer.Close();
        fstream.Close();
        String fileopen = "<script>location.href='download.aspx?fn=" + FileName + "&fp=" + OutputSaveFile.Replace("\\", "/") + "';</script>";
        if (!(IsStartupScriptRegistered("FD")))
            RegisterStartupScript("FD", fileopen);
    }
    /// <summary>
    /// Writes a per-day working-duration grid from Select_monthlysubAttendenceReportPrint into the
    /// WorkingDuration1.xls template. The grid has in, out, hours worked and OT rows for each
    /// employee.
    /// </summary>
    private void ExportExcel1(string inputFile, string outputFile)
    {   
        String fromdate="";
        String Dttodate = "";
        fromdate = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
        Dttodate = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);

        DataTable MyDataTable1 = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(fromdate, Dttodate);



        Aspose.Excel.Excel xls = new Aspose.Excel.Excel();



        string str1 = Server.MapPath("~/Template/");
        string str2 = str1 + "WorkingDuration1.xls";
        xls.Open(str2);
        int i = 2;

       



       

            Aspose.Excel.Worksheet sheet1;
            sheet1 = xls.Worksheets[0];
        
        int rows = MyDataTable1.Rows.Count;
        int cols = MyDataTable1.Columns.Count;

        int j = 0;

       



        sheet1.Cells[0, 0].PutValue("Executive Staff Working Duration report for the perid :" +txtdate.Text+" To"+txttodate.Text);
        // The Days value on the last data row sets the number of day columns. The header row gets
        // 1..Days in columns 2 to Days+1. An empty result makes d equal -1 and the Rows[d] access
        // throw.
        int d = MyDataTable1.Rows.Count - 1;
        for (Int32 k = 1; k <= Convert.ToInt32(MyDataTable1.Rows[d]["Days"].ToString()); k++)
        {
            sheet1.Cells[1, 1 + k].PutValue(k.ToString());
        }

        // Blocks start at row l, and the step is Days − 1. In each block, cc 1 writes the code,
        // name and row labels, and cc 2 to Days+1 read rows l to l+Days−1. With Days 30, the block
        // reads rows l to l+29 and the next block starts at l+29.
        for (int l = 0; l <= d; l = l + Convert.ToInt32(MyDataTable1.Rows[d]["Days"].ToString()) - 1)
        {
            j = l;
            for (Int32 cc = 1; cc <= Convert.ToInt32(MyDataTable1.Rows[d]["Days"].ToString()) + 1; cc++)
            {
                try
                {
                    if (cc == 1)
                    {
                        sheet1.Cells[i, 0].PutValue(MyDataTable1.Rows[j]["Paycode"].ToString());
                        sheet1.Cells[i, 1].PutValue(MyDataTable1.Rows[j]["Empname"].ToString());
                        sheet1.Cells[i + 1, 1].PutValue("InTime");
                        sheet1.Cells[i + 2, 1].PutValue("OutTime");
                        sheet1.Cells[i + 3, 1].PutValue("No of hrs worked");
                        sheet1.Cells[i + 4, 1].PutValue("OT hrs");
                    }
                    else
                    {
                        // j was already incremented after cc 1, so j − 1 points at the row for day
                        // cc − 1, and that day's values land in sheet column cc.
                        sheet1.Cells[i + 1, cc].PutValue(MyDataTable1.Rows[j - 1]["InTime1"].ToString());
                        sheet1.Cells[i + 2, cc].PutValue(MyDataTable1.Rows[j - 1]["OutTime1"].ToString());
                        sheet1.Cells[i + 3, cc].PutValue(MyDataTable1.Rows[j - 1]["HoursWorks"].ToString());
                        sheet1.Cells[i + 4, cc].PutValue(MyDataTable1.Rows[j - 1]["OtDuration1"].ToString());
                    }
                }
                catch (Exception ex1)
                {
                }
                j++;

            }


            // Each employee takes six rows: a name row, four value rows and one spacer row.
            i = i + 6;
        }

        MemoryStream stream = new MemoryStream();
        xls.Save(stream, Aspose.Excel.FileFormatType.Excel2000);


        Response.ContentType = "application/vnd.ms-excel";
        Response.AddHeader("content-disposition", "attachment; filename=" + "PatientDetails.xls");
        Response.BinaryWrite(stream.ToArray());
        stream.Dispose();
        

        Random rnd = new Random(System.DateTime.Now.Millisecond);
        String FileName = "Worker_WorkingDuration.xls";
        string FilePath = Server.MapPath("ExcelReport");
        string OutputSaveFile = FilePath + "\\" + FileName;
        FileStream fstream = new FileStream(OutputSaveFile, FileMode.OpenOrCreate, FileAccess.Write);
        StreamWriter writer = new StreamWriter(fstream);
        writer.Close();
        fstream.Close();
        String fileopen = "<script>location.href='download.aspx?fn=" + FileName + "&fp=" + OutputSaveFile.Replace("\\", "/") + "';</script>";
        if (!(IsStartupScriptRegistered("FD")))
            RegisterStartupScript("FD", fileopen);

    
    
    }
    /// <summary>
    /// Like ExportExcel1, but each block shows only in, out and duration rows and takes four sheet
    /// rows. The code and name come from row j+1 instead of row j.
    /// </summary>
    private void ExportExcel(string inputFile, string outputFile)
    {
        String fromdate = "";
        String Dttodate = "";
        fromdate = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
        Dttodate = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);

        DataTable MyDataTable1 = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(fromdate, Dttodate);



        Aspose.Excel.Excel xls = new Aspose.Excel.Excel();


        string str1 = Server.MapPath("~/Template/");
        string str2 = str1 + "WorkingDuration1.xls";
        xls.Open(str2);
        int i = 2;


        Aspose.Excel.Worksheet sheet1;
        sheet1 = xls.Worksheets[0];

        int rows = MyDataTable1.Rows.Count;
        int cols = MyDataTable1.Columns.Count;

        int j = 0;

       



        sheet1.Cells[0, 0].PutValue("Executive Staff Working Duration report for the perid :" + txtdate.Text + " To" + txttodate.Text);
        int d = MyDataTable1.Rows.Count - 1;
        for (Int32 k = 1; k <= Convert.ToInt32(MyDataTable1.Rows[d]["Days"].ToString()); k++)
        {
            sheet1.Cells[1, 1 + k].PutValue(k.ToString());
        }

        for (int l = 0; l <= d; l = l + Convert.ToInt32(MyDataTable1.Rows[d]["Days"].ToString()) - 1)
        {
            j = l;
            for (Int32 cc = 1; cc <= Convert.ToInt32(MyDataTable1.Rows[d]["Days"].ToString())+1; cc++)
            {
                try
                {
                    if (cc == 1)
                    {
                        // Reads the code and name one row after the block start. The day values
                        // below still read from rows l onward.
                        sheet1.Cells[i, 0].PutValue(MyDataTable1.Rows[j+1]["Paycode"].ToString());
                        sheet1.Cells[i, 1].PutValue(MyDataTable1.Rows[j+1]["Empname"].ToString());
                        sheet1.Cells[i + 1, 1].PutValue("InTime");
                        sheet1.Cells[i + 2, 1].PutValue("OutTime");
                        sheet1.Cells[i + 3, 1].PutValue("Dur.");
                    }
                    else
                    {
                        sheet1.Cells[i + 1, cc].PutValue(MyDataTable1.Rows[j - 1]["InTime1"].ToString());
                        sheet1.Cells[i + 2, cc].PutValue(MyDataTable1.Rows[j - 1]["OutTime1"].ToString());
                        sheet1.Cells[i + 3, cc].PutValue(MyDataTable1.Rows[j - 1]["HoursWorks"].ToString());
                    }
                }
                catch (Exception ex1)
                {
                }

                j++;

            }
           
             
            i = i + 4;
        }

        MemoryStream stream = new MemoryStream();
        xls.Save(stream, Aspose.Excel.FileFormatType.Excel2000);


        Response.ContentType = "application/vnd.ms-excel";
        Response.AddHeader("content-disposition", "attachment; filename=" + "PatientDetails.xls");
        Response.BinaryWrite(stream.ToArray());
        stream.Dispose();
     

        Random rnd = new Random(System.DateTime.Now.Millisecond);
        String FileName = "Worker_WorkingDuration.xls";
        string FilePath = Server.MapPath("ExcelReport");
        string OutputSaveFile = FilePath + "\\" + FileName;
        FileStream fstream = new FileStream(OutputSaveFile, FileMode.OpenOrCreate, FileAccess.Write);
        StreamWriter writer = new StreamWriter(fstream);
        writer.Close();
        fstream.Close();
        String fileopen = "<script>location.href='download.aspx?fn=" + FileName + "&fp=" + OutputSaveFile.Replace("\\", "/") + "';</script>";
        if (!(IsStartupScriptRegistered("FD")))
            RegisterStartupScript("FD", fileopen);



    }
    protected void txtdate_TextChanged(object sender, EventArgs e)
    {

    }
    protected void txttodate_TextChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Close leaves the page for welcome.aspx without processing anything.
    /// </summary>
    protected void btnClose_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
    protected void TeaBreak_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void chkcompany_CheckedChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// A change on Allshift0 rebuilds the employee list from the current company, branch and
    /// department selections.
    /// </summary>
    protected void Allshift0_CheckedChanged(object sender, EventArgs e)
    {
        fillemployee();

    }
    protected void optFewEmployee_CheckedChanged(object sender, EventArgs e)
    {
        if (optFewEmployee.Checked == true)
        {
            this.chkemployeelist.Enabled = true;
        }
    }
    /// <summary>
    /// Selects every employee, then sets Enabled from the two mode radios, and then rebinds the
    /// list. The rebind replaces the items that were just selected.
    /// </summary>
    protected void optAllemployee_CheckedChanged(object sender, EventArgs e)
    {
        if (optAllemployee.Checked == true)
        {
            foreach (ListItem items in this.chkemployeelist.Items)
            {

                items.Selected = true;
            }
        }
        if (optFewEmployee.Checked == true)
        {
            this.chkemployeelist.Enabled = true;
        }
        if (optAllemployee.Checked == true)
        {
            this.chkemployeelist.Enabled = false;
        }
        fillemployee();
    }

    /// <summary>
    /// Rebuilds the employee list with all four filters: company, branch, department and
    /// designation. Each "few" option limits a filter to the selected items. Otherwise the filter
    /// lists every item in that check list, so a filter is always present and an empty list yields
    /// "in(NULL)".
    /// </summary>
    private void fillemployeeDesig()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";
        qry4 = "";
        if (FewCompany.Checked == true)
        {
            // The leading " And " joins this fragment to the fixed branch-permission condition in
            // the query below.
            qry1 = " And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                if (item.Selected == true)
                {
                    qry1 = qry1 + item.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }
        else
        {
            // In the "all" case the fragment still lists every company shown. Employees of
            // companies not bound to the list are excluded.
            qry1 = " And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                qry1 = qry1 + item.Value + ",";
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }



       

        

        if (Allshift1.Checked == true)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {
                if (item.Selected == true)
                {
                    qry2 = qry2 + item.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ')';

        }
      
        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {
               
                    qry2 = qry2 + item.Value + ",";
                
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ')';
        }
        if (optfewDesignation.Checked == true)
        {
            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                if (item.Selected == true)
                {
                    qry3 = qry3 + item.Value + ",";
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ')';

        }
        else
        {
            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items)
            {
               
                    qry3 = qry3 + item.Value + ",";
                
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ')';

        }
        if (optFewEmployee0.Checked == true)
        {
            // Designation ids come from ChkDesignationList. optFewEmployee0 decides whether only
            // the selected designations are used or all of them.
            qry4 = "and DesigID in(";
            foreach (ListItem item in ChkDesignationList.Items)
            {
                if (item.Selected == true)
                {
                    qry4 = qry4 + item.Value + ",";
                }
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ')';

        }
         else
        {
             qry4 = "and DesigID in(";
            foreach (ListItem item in ChkDesignationList.Items)
            {
               
                    qry4 = qry4 + item.Value + ",";
                
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ')';

        }
        {
            {
                try
                {
                    String comp1 = "";
                    // Branch_per is bound as the @per parameter and split by dbo.SplitString into
                    // the branchid list. If the session value is missing, it is set to "0" and
                    // comp1 stays empty.
                    if (Session["Branch_per"] != null)
                    {
                        comp1 = Session["Branch_per"].ToString();
                        if (comp1.Length == 0)
                        {
                            comp1 = "0";
                        }
                    }
                    else
                    {
                        Session["Branch_per"] = "0";
                    }
                
                    // Only employees with active=1 and a ReginDate shorter than 8 characters
                    // match. Distinct removes duplicate id/name pairs, and the results are sorted
                    // by the display name.
                    DataTable MyDataTable4 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) "+qry1+qry2+qry3+qry4+" Order By Empname", new System.Data.SqlClient.SqlParameter("@per", comp1));
                    
                    if (MyDataTable4.Rows.Count > 0)
                    {
                        chkemployeelist.DataSource = MyDataTable4;
                        chkemployeelist.DataTextField = MyDataTable4.Columns[1].ToString();
                        chkemployeelist.DataValueField = MyDataTable4.Columns[0].ToString();
                        chkemployeelist.DataBind();
                    }
                    else
                    {
                        // With no matches the items are cleared, so employees from an earlier
                        // filter are no longer shown or selectable.
                        chkemployeelist.Items.Clear();
                        chkemployeelist.DataBind();
                    }
                }
                catch (Exception ex2)
                {
                }
                finally
                {

                }
            }

        }
      
    }
    /// <summary>
    /// Same query and rules as fillemployeeDesig without the designation filter, because qry4 is
    /// cleared. The company, branch and department events call it after they rebind the lists it
    /// reads.
    /// </summary>
    private void fillemployee()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";
       

        if (FewCompany.Checked == true)
        {
            qry1 = "And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                if (item.Selected == true)
                {
                    qry1 = qry1 + item.Value + ",";
                }
            }
            // Example: a company selection of 2 and 5 yields "And companyid in(2,5)". If the
            // company list is empty, the "all" branch yields "And companyid in(NULL)" and no
            // employee matches.
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }
        else
        {
            qry1 = "And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                qry1 = qry1 + item.Value + ",";
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }



        if (Allshift1.Checked == true)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {
                if (item.Selected == true)
                {
                    qry2 = qry2 + item.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ')';

        }

        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {

                qry2 = qry2 + item.Value + ",";

            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ')';
        }
        if (optfewDesignation.Checked == true)
        {
            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                if (item.Selected == true)
                {
                    qry3 = qry3 + item.Value + ",";
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ')';

        }
        else
        {
            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items)
            {

                qry3 = qry3 + item.Value + ",";

            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ')';

        }
        qry4 = "";
        {
            {
                try
                {
                    String comp1 = "";
                    if (Session["Branch_per"] != null)
                    {
                        comp1 = Session["Branch_per"].ToString();
                        if (comp1.Length == 0)
                        {
                            comp1 = "0";
                        }
                    }
                    else
                    {
                        Session["Branch_per"] = "0";
                    }

                    DataTable MyDataTable4 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new System.Data.SqlClient.SqlParameter("@per", comp1));

                    if (MyDataTable4.Rows.Count > 0)
                    {
                        chkemployeelist.DataSource = MyDataTable4;
                        chkemployeelist.DataTextField = MyDataTable4.Columns[1].ToString();
                        chkemployeelist.DataValueField = MyDataTable4.Columns[0].ToString();
                        chkemployeelist.DataBind();
                    }
                    else
                    {
                        chkemployeelist.Items.Clear();
                        chkemployeelist.DataBind();
                    }
                }
                catch (Exception ex2)
                {
                }
                finally
                {

                }
            }

        }

    }
    protected void chkdepartmentlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployee();
    }
    /// <summary>
    /// In "few companies" mode, rebinds the branch list to branches of the selected companies. For
    /// example, companies 2 and 5 give "CompanyID in(2,5)". In the other mode it rebinds the
    /// department list to the full list from the business object and leaves the branches as they
    /// are.
    /// </summary>
    private void fillBranch()
	{
		DataTable MyDataTable1;
		DataTable MyDataTable2;
		if (FewCompany.Checked == true)
		{
			qry1 = "CompanyID in(";
			foreach (ListItem item in chkcompanylist.Items)
			{
				if (item.Selected == true)
				{
					qry1 = qry1 + item.Value + ",";
				}
			}
			qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
			qry1 = qry1 + ')';
			try
			{
				// This branch query is not limited by Branch_per. Any branch of a selected company
				// can appear, and a query failure leaves the list unchanged.
				MyDataTable1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch Where  (" + qry1 + ") Order by  Branch_Name");
				Chkshiftlist.DataSource = MyDataTable1;
				Chkshiftlist.DataTextField = MyDataTable1.Columns[1].ToString();
				Chkshiftlist.DataValueField = MyDataTable1.Columns[0].ToString();
				Chkshiftlist.DataBind();
			}
			catch (Exception ex0)
			{
			}
			finally
			{
				
			}
		}
		else
		{
			MyDataTable2 = TelreVo.BusinessObject.SelectMst_DepartmentList();
			chkdepartmentlist.DataSource = MyDataTable2;
			chkdepartmentlist.DataTextField = MyDataTable2.Columns[1].ToString();
			chkdepartmentlist.DataValueField = MyDataTable2.Columns[0].ToString();
			chkdepartmentlist.DataBind();
		}
	}
    /// <summary>
    /// The order matters. Departments are read from the branch list that fillBranch just rebound,
    /// and employees are read from both rebound lists.
    /// </summary>
    protected void chkcompanylist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillBranch();
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// Rebinds departments to those having employees in the selected branches when Allshift1 is
    /// checked. Otherwise it loads the full department list. qry1 is overwritten here as a side
    /// effect, and strquery1 carries the actual branch ids.
    /// </summary>
    private void Filldepartment()
	{
		string strquery1 = "";
		DataTable MyDataTable1;
		DataTable MyDataTable2;
		if (Allshift1.Checked == true)
		{
			qry1 = "BranchID in(";
			foreach (ListItem item in Chkshiftlist.Items)
			{
				if (item.Selected == true)
				{
					strquery1 = strquery1 + item.Value + ",";
				}
			}
			// The closing parenthesis added here ends the branch list. The literal ")" in the
			// query then closes the DeptId subquery. Branches 3 and 7 give "BranchId in (3,7))
			// order by". With no branch selected the SQL cannot run, and the catch leaves the
			// department list as it was.
			if (strquery1.Length > 1)
			{
				strquery1 = strquery1.Remove(strquery1.Length - 1);
				strquery1 = strquery1 + ')';
			}
			try
			{
				MyDataTable1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Department Where DeptId in(Select DeptId  from Mst_Employee  WHere BranchId in (" + strquery1 + ") order by dept_name");
				chkdepartmentlist.DataSource = MyDataTable1;
				chkdepartmentlist.DataTextField = MyDataTable1.Columns[1].ToString();
				chkdepartmentlist.DataValueField = MyDataTable1.Columns[0].ToString();
				chkdepartmentlist.DataBind();
			}
			catch (Exception ex0)
			{
			}
			finally
			{
				
			}
		}
		else
		{
			MyDataTable2 = TelreVo.BusinessObject.SelectMst_DepartmentList();
			chkdepartmentlist.DataSource = MyDataTable2;
			chkdepartmentlist.DataTextField = MyDataTable2.Columns[1].ToString();
			chkdepartmentlist.DataValueField = MyDataTable2.Columns[0].ToString();
			chkdepartmentlist.DataBind();
		}
	}
    protected void optfewdept_CheckedChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// A branch change refreshes departments first, so fillemployee reads the new department list.
    /// </summary>
    protected void Chkshiftlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// A designation change is the only event that uses the designation-aware employee query.
    /// </summary>
    protected void ChkDesignationList_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployeeDesig();
    }
    /// <summary>
    /// Selects all companies and binds every permitted branch from Branch_per, then runs the usual
    /// refresh chain. When FewCompany is checked, fillBranch rebinds the branch list again from the
    /// selected companies.
    /// </summary>
    protected void SelectAllCommany_CheckedChanged(object sender, EventArgs e)
    {
        if (SelectAllCommany.Checked == true)
        {
            foreach (ListItem items in this.chkcompanylist.Items)
            {
                items.Selected = true;
            }
        }
        DataTable dtOut;
        if (SelectAllCommany.Checked == true)
        {
            // Branch_per is passed as a parameter and split server-side. The branches are ordered
            // by company instead of by name.
            dtOut = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch where BranchId in (select Item from dbo.SplitString(@per, ',')) order by CompanyID", new System.Data.SqlClient.SqlParameter("@per", Convert.ToString(Session["Branch_per"])));
            Chkshiftlist.DataSource = dtOut;
            Chkshiftlist.DataTextField = dtOut.Columns[1].ToString();
            Chkshiftlist.DataValueField = dtOut.Columns[0].ToString();
            Chkshiftlist.DataBind();
           
        }
        fillBranch();
        Filldepartment();
        fillemployee();
    }
    protected void chkemployeelist_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Selects all branches before refreshing departments and employees, so both use every listed
    /// branch.
    /// </summary>
    protected void Allshift_CheckedChanged(object sender, EventArgs e)
    {
        if (Allshift.Checked == true)
        {
            foreach (ListItem items in this.Chkshiftlist.Items)
            {
                items.Selected = true;
            }
        }
        Filldepartment();
        fillemployee();
    }
    protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
    {
        if (RadioButton1.Checked == true)
        {
            foreach (ListItem items in this.ChkDesignationList.Items)
            {
                items.Selected = true;
            }
        }
    }
    /// <summary>
    /// CheckBox1 to CheckBox5 select or clear every item of their own list. They do not refresh
    /// dependent lists, so employees are rebuilt only by the next event that calls a fill method.
    /// </summary>
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox1.Checked == true)
        {
            foreach (System.Web.UI.WebControls.ListItem items in this.chkcompanylist.Items)
            {
                items.Selected = true;
            }
        }
        else
        {
            foreach (System.Web.UI.WebControls.ListItem items in this.chkcompanylist.Items)
            {
                items.Selected = false;
            }
        }
    }
    protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox2.Checked == true)
        {
            foreach (System.Web.UI.WebControls.ListItem items in this.Chkshiftlist.Items)
            {
                items.Selected = true;
            }
        }
        else
        {
            foreach (System.Web.UI.WebControls.ListItem items in this.Chkshiftlist.Items)
            {
                items.Selected = false;
            }
        }
    }
    protected void CheckBox3_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox3.Checked == true)
        {
            foreach (System.Web.UI.WebControls.ListItem items in this.chkdepartmentlist.Items)
            {
                items.Selected = true;
            }
        }
        else
        {
            foreach (System.Web.UI.WebControls.ListItem items in this.chkdepartmentlist.Items)
            {
                items.Selected = false;
            }
        }
    }
    protected void CheckBox4_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox4.Checked == true)
        {
            foreach (System.Web.UI.WebControls.ListItem items in this.ChkDesignationList.Items)
            {
                items.Selected = true;
            }
        }
        else
        {
            foreach (System.Web.UI.WebControls.ListItem items in this.ChkDesignationList.Items)
            {
                items.Selected = false;
            }
        }
    }
    protected void CheckBox5_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox5.Checked == true)
        {
            foreach (System.Web.UI.WebControls.ListItem items in this.chkemployeelist.Items)
            {
                items.Selected = true;
            }
        }
        else
        {
            foreach (System.Web.UI.WebControls.ListItem items in this.chkemployeelist.Items)
            {
                items.Selected = false;
            }
        }
    }
    protected void txtdate_TextChanged1(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Switching to "few companies" runs the same branch, department and employee refresh as a
    /// company selection change.
    /// </summary>
    protected void FewCompany_CheckedChanged(object sender, EventArgs e)
    {
        fillBranch();
        Filldepartment();
        fillemployee();
    }
    protected void Allshift1_CheckedChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// AllDesignation selects items in the department list and does not trigger a refresh.
    /// </summary>
    protected void AllDesignation_CheckedChanged(object sender, EventArgs e)
    {
        if (AllDesignation.Checked == true)
        {
            foreach (ListItem items in this.chkdepartmentlist.Items)
            {
                items.Selected = true;
            }
        }
    }
    protected void optperfomence_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void optattendence_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void optabsent_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void optpresent_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void optmispunch_CheckedChanged(object sender, EventArgs e)
    {

    }

    protected void DailyPunhingreport_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void optmanualpunch_CheckedChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Sets the overtime amount for one employee's month. It reads the employee's office-time
    /// policy and divides the month's total OT by the policy's hours per day, then writes the
    /// result on the day-15 attendance row. It uses Session["con"] through HttpContext.Current, so
    /// it can run only inside a request. Every exception is swallowed.
    /// </summary>
    public static void OtinDays(string Empid, int Month, int year, string constr)
    {
        try
        {
            DataTable MyDataTable = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select * from  dbo.Mst_EmpOfficeTime where  OTimePoliceID in (select OTimePoliceID from dbo.mst_employee where Empid=" + Empid + ")");
            // Runs only when chkhrsinday is "1" and Hrsforday is neither "00:00" nor "0". Rows[0]
            // is read before the row-count test, so an employee with no policy throws, and the
            // outer catch handles it.
            if (MyDataTable.Rows[0]["chkhrsinday"].ToString().Trim() == "1" && MyDataTable.Rows[0]["Hrsforday"].ToString().Trim() != "00:00" && MyDataTable.Rows[0]["Hrsforday"].ToString().Trim() != "0" && MyDataTable.Rows.Count > 0)
            {

                // Hrsforday may use a dot as the separator. For example, "8.30" becomes "8:30",
                // which parses to 8 h 30 min, giving duration1 = 510 minutes.
                String str11 = MyDataTable.Rows[0]["Hrsforday"].ToString().Replace(".", ":");
                Int32 duration1;
                TimeSpan duration11 = TimeSpan.Parse(str11);
                duration1 = (duration11.Hours * 60) + duration11.Minutes;

                Int32 otgiven = int.Parse(MyDataTable.Rows[0]["hrsinday"].ToString().Trim());
                // Sums OTDURATION over the given month and year for rows with positive overtime.
                // The sum always comes back as one row, and it is NULL when no row qualifies.
                DataTable MyDataTable11 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select sum(OTDURATION) as otvalue from  dbo.Tran_Attendance  Where  Empid=" + Empid + "  And  month(DateOffice)   =" + Month + " and   year(DateOffice)= "+ year + " and OTDURATION>0 ");
                if (MyDataTable11.Rows.Count > 0)
                {
                    try
                    {
                        Int32 a;
                        Int32 b;
                        // A NULL sum turns into an empty string, so Int32.Parse throws and the
                        // inner catch skips the update.
                        a = Int32.Parse(MyDataTable11.Rows[0]["otvalue"].ToString());
                         // Integer division. For example, 1100 OT units over a 510-minute day
                         // gives 2, and the remainder is dropped.
                         b = a / duration1;
                       
                        // Only the attendance row dated the 15th of the month, and only if its
                        // OTDURATION exceeds the day length, receives the amount. Other rows keep
                        // their OTamount.
                        Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "update  dbo.Tran_Attendance  set OTamount=" + b + "  Where  Empid=" + Empid + "  And   day(DateOffice) =15 and month(DateOffice)   =" + Month + " and   year(DateOffice)= " + year + " and OTDURATION>" + duration1 + " ");

                     }
                    catch (Exception ex1)
                    {
                    }
                    finally
                    {
                    }
                }
            }
           
        }
        catch (Exception ex)
        {
        }
        finally
        {
        }
    }
    /// <summary>
    /// Applies the late-arrival policy for one employee's month. After every NoOfLateInAMonth late
    /// days, the Nth day is penalized. "CutDays" marks the day absent or half-present. "CutLeave"
    /// charges a full-day leave. It reads Session["con"] through HttpContext.Current, and any
    /// failure is swallowed.
    /// </summary>
    public static void LateArrival(string Empid, int Month, int year, string constr)
    {
        try
        {

            Int32 nooflatepermonth;
            DataTable MyDataTable = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select * from  dbo.Mst_EmpOfficeTime where  OTimePoliceID in (select OTimePoliceID from dbo.mst_employee where Empid=" + Empid + ")");
            if (MyDataTable.Rows[0]["LateSettingEnable"].ToString() == "True")
            {

                // The LateTime setting chooses the penalty mode. Any value other than "CutDays" or
                // "CutLeave" makes the method do nothing.
                if (MyDataTable.Rows[0]["LateTime"].ToString().Trim() == "CutDays")
                {
                    if (MyDataTable.Rows.Count > 0)
                    {
                        String str11 = MyDataTable.Rows[0]["LateHour"].ToString().Replace(".", ":");
                        TimeSpan duration11 = TimeSpan.Parse(str11);
                        int hours = duration11.Hours;
                        TimeSpan duration12 = TimeSpan.Parse(str11);
                        int mins = duration12.Minutes;
                        if (MyDataTable.Rows[0]["LateSettingEnable"].ToString() == "True")
                        {
                            nooflatepermonth = int.Parse(MyDataTable.Rows[0]["NoOfLateInAMonth"].ToString());
                            // Late rows are taken in date order, so the counter lands on the
                            // chronologically Nth, 2Nth and later late days.
                            DataTable MyDataTable1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select * from  dbo.Tran_Attendance  Where  Empid=" + Empid + "  And  month(DateOffice)   =" + Month + " and   year(DateOffice)= "+ year + " and LateArrival>0  order by  DateOffice ");
                            Int32 t1 = 0;
                            if (MyDataTable1.Rows.Count > 0)
                            {
                                // In CutDays mode the penalty can apply once the count reaches N.
                                // With N = 3 and seven late days, the third and sixth late rows
                                // are penalized and the seventh is not.
                                if (MyDataTable1.Rows.Count >= nooflatepermonth)
                                {
                                    for (int i = 0; i <= MyDataTable1.Rows.Count - 1; i++)
                                    {
                                        // t1 counts late days and goes back to zero at each Nth
                                        // one. With N = 0 it never matches after the increment, so
                                        // no row is changed.
                                        t1 = t1 + 1;
                                        if (t1 == nooflatepermonth)
                                        {
                                            // Off days and rows already remarked as "Due to Miss
                                            // Punch" still reset the counter, but they are not
                                            // penalized.
                                            if (MyDataTable1.Rows[i]["ShiftAttended"].ToString().Trim() != "OFF" && MyDataTable1.Rows[i]["Remark"].ToString().Trim() != "Due to Miss Punch")
                                            {
                                                // A MarkIfLate value of "A" makes the day fully
                                                // absent. Any other value sets half present and half
                                                // absent with status "P/2".
                                                if (MyDataTable.Rows[0]["MarkIfLate"].ToString().Trim() == "A")
                                                {
                                                    Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Update  dbo.Tran_Attendance Set PresentValue=0,AbsentValue=1,Status='A', remark='Due to Late Arrival'  where RowId=" + MyDataTable1.Rows[i]["RowId"].ToString() + " ");
                                                }
                                                else
                                                {
                                                    Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Update  dbo.Tran_Attendance Set PresentValue=.5,AbsentValue=.5,Status='P/2', remark='Due to Late Arrival' where RowId=" + MyDataTable1.Rows[i]["RowId"].ToString());
                                                }

                                            }
                                            t1 = 0;
                                        }
                                    }
                                }
                            }

                        }

                    }
                }
                else if (MyDataTable.Rows[0]["LateTime"].ToString().Trim() == "CutLeave")
                {
                    if (MyDataTable.Rows.Count > 0)
                    {
                        String str11 = MyDataTable.Rows[0]["LateHour"].ToString().Replace(".", ":");
                        TimeSpan duration11 = TimeSpan.Parse(str11);
                        int hours = duration11.Hours;
                        TimeSpan duration12 = TimeSpan.Parse(str11);
                        int mins = duration12.Minutes;
                        if (MyDataTable.Rows[0]["LateSettingEnable"].ToString() == "True")
                        {
                            nooflatepermonth = int.Parse(MyDataTable.Rows[0]["NoOfLateInAMonth"].ToString());
                            // In CutLeave mode rows are not ordered, and the late count must be
                            // greater than N, not equal to it.
                            DataTable MyDataTable1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select * from  dbo.Tran_Attendance  Where  Empid=" + Empid + "  And  month(DateOffice)=   " + Month + " and   year(DateOffice)= "+ year + " and LateArrival>0 ");
                            Int32 t1 = 0;
                            if (MyDataTable1.Rows.Count > 0)
                            {
                                if (MyDataTable1.Rows.Count > nooflatepermonth)
                                {
                                    for (int i = 0; i <= MyDataTable1.Rows.Count - 1; i++)
                                    {
                                        t1 = t1 + 1;
                                        if (t1 == nooflatepermonth)
                                        {
                                            // Style 101 formats the date as MM/dd/yyyy. The same
                                            // text is used to find and create the leave
                                            // application and to pass it to the business object.
                                            DataTable MyDataTable2 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select  convert(char(10),DateOffice,101) as DateOffice from  Tran_Attendance where RowId=" + MyDataTable1.Rows[i]["RowId"].ToString());
                                            if (MyDataTable2.Rows.Count > 0)
                                            {
                                                String date1 = MyDataTable2.Rows[0]["DateOffice"].ToString().Trim();
                                                DataTable MyDataTable3 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from  Dbo.Mst_LeaveApplication Where Empid=" + Empid + " And Convert(char(10),FromDate,101)='" + date1 + "'");
                                                // A leave application is inserted only when none
                                                // exists for that employee and start date. This
                                                // keeps reprocessing from adding duplicates.
                                                if (MyDataTable3.Rows.Count == 0)
                                                {
                                                    TelreVo.BusinessObject.Insert_Mst_LeaveApplication(Empid, date1, date1, 1, "Due To Late", "", "", "", "Full Day", "UnApproved", "1", System.DateTime.Now.ToShortDateString());
                                                }

                                                TelreVo.BusinessObject.updateLeaveApplication(date1, date1, "Approved", 1, "Due To Late", 1);
                                                // The attendance row is set to status "P" with
                                                // presence, absence, holiday and weekly-off values
                                                // at zero and leave values at 1, and is remarked as
                                                // a late-arrival CL.
                                                Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Update  dbo.Tran_Attendance Set  PRESENTVALUE=0,ABSENTVALUE=0,HOLIDAY_VALUE=0,WO_VALUE=0 ,Status='P', remark='CL Due to Late Arrival',leavevalue=1,LeaveAmount=1 where RowId=" + MyDataTable1.Rows[i]["RowId"].ToString());

                                            }
                                            t1 = 0;
                                        }
                                    }
                                }
                            }

                        }

                    }
                }
            }


        }
        catch (Exception ex)
        {
        }
        finally
        {
        }
    }
    /// <summary>
    /// Runs attendance processing. It first converts Persian dates if needed, then fills temp_empid
    /// with the employees to process. For each id it generates the duty register, calculates
    /// attendance, and applies the late-arrival and overtime rules, then shows a completion alert.
    /// </summary>
    protected void cmdShowReport_Click(object sender, EventArgs e)
    {
        qry4 = "";
        String Empno = "";
        try
        {
            if (Convert.ToString(Session["language"]) == "Persian")
            {
                // Persian dates are sliced as yyyy?MM?dd, with year from 0–3, month from 5–6 and
                // day from 8–9. getEnglishDate writes them back as dd/MM/yyyy. A conversion
                // failure is swallowed, and the existing text boxes are used.
                txtdate.Text = Database.getEnglishDate(txtdate1.Text.Substring(0, 4), txtdate1.Text.Substring(5, 2), txtdate1.Text.Substring(8, 2), "dd/MM/yyyy");
                txttodate.Text = Database.getEnglishDate(txttodate1.Text.Substring(0, 4), txttodate1.Text.Substring(5, 2), txttodate1.Text.Substring(8, 2), "dd/MM/yyyy");
            }
        }
        catch (Exception ex1)
        {

        }

        string message10="";
        DataTable MyDataTable, MyDataTable1, MyDataTable2;
        Int32 i;
        double EmpId;
        string fromdt,Dttodate;
        DateTime now, now1;
        String fromdate = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
        String Dttodate1 = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);

        // In "few employees" mode, the selected ids are joined with pipes, for example "12|15|",
        // and handed to InsertEmpId. The filters below are not built in this mode.
        if (optFewEmployee.Checked == true)
        {
            Empno = "";

            foreach (ListItem item in chkemployeelist.Items)
            {
                if (item.Selected == true)
                {
                    Empno = Empno + item.Value + "|";
                }
            }
            // Selecting no employee shows an alert and stops before any processing.
            if (Empno.Trim().Equals(""))
            {
                message10 = "<script> alert('Message: Please select employee name')</script>";
                this.Page.RegisterStartupScript("vv", message10);
                return;
            }
            TelreVo.BusinessObject.InsertEmpId(Empno);
        }
        else
        {
            // In "all employees" mode, all four filter fragments are always built. Each is limited
            // to the selected items when its "few" option is checked, and covers every listed item
            // otherwise.
            if (FewCompany.Checked == true)
            {
                qry1 = "And companyid in(";
                foreach (ListItem item in chkcompanylist.Items)
                {
                    if (item.Selected == true)
                    {
                        qry1 = qry1 + item.Value + ",";
                    }
                }
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ')';
            }
            else
            {
                qry1 = "And companyid in(";
                foreach (ListItem item in chkcompanylist.Items)
                {
                    qry1 = qry1 + item.Value + ",";
                }
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ')';
            }



            if (Allshift1.Checked == true)
            {
                qry2 = "and BranchID in(";
                foreach (ListItem item in Chkshiftlist.Items)
                {
                    if (item.Selected == true)
                    {
                        qry2 = qry2 + item.Value + ",";
                    }
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ')';

            }

            else
            {
                qry2 = "and BranchID in(";
                foreach (ListItem item in Chkshiftlist.Items)
                {

                    qry2 = qry2 + item.Value + ",";

                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ')';
            }
            if (optfewDesignation.Checked == true)
            {
                qry3 = "and deptid in(";
                foreach (ListItem item in chkdepartmentlist.Items)
                {
                    if (item.Selected == true)
                    {
                        qry3 = qry3 + item.Value + ",";
                    }
                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ')';

            }
            else
            {
                qry3 = "and deptid in(";
                foreach (ListItem item in chkdepartmentlist.Items)
                {

                    qry3 = qry3 + item.Value + ",";

                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ')';

            }
            if (optFewEmployee0.Checked == true)
            {
                qry4 = "and DesigId in(";
                foreach (ListItem item in ChkDesignationList.Items)
                {
                    if (item.Selected == true)
                    {
                        qry4 = qry4 + item.Value + ",";
                    }
                }
                qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
                qry4 = qry4 + ')';

            }
            else
            {
                qry4 = "and DesigId in(";
                foreach (ListItem item in ChkDesignationList.Items)
                {

                    qry4 = qry4 + item.Value + ",";

                }
                qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
                qry4 = qry4 + ')';

            }
            // temp_empid is emptied before the filtered insert, so only employees matching the
            // current filters are processed in this mode.
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "truncate table temp_empid");
            if (qry4.Trim() == "")
            {
                qry4 = "and Empid=Empid";
            }
            try
            {
                // Copies matching ids into temp_empid. The conditions are active=1 and a ReginDate
                // shorter than 8 characters, plus the company, branch, department and designation
                // fragments. A failing insert is swallowed, leaving the table empty.
                Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), " INSERT INTO temp_empid (empid) Select  empid from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   " + qry1 + qry2 + qry3 + qry4);

            }
            catch (Exception ex2)
            {
            }
        }
        // A session of type "emp" also adds its own employee id through InsertEmpId, whichever
        // selection mode was used.
        if (Session["utype"].ToString() == "emp")
        {
            Empno = Session["empid"].ToString() + "|";
            TelreVo.BusinessObject.InsertEmpId(Empno);
        }
        {
            {
                {
                    {
                        {
                            {
                                {
                                    {
                                        {
                                            {
                                                // The loop runs over whatever ids temp_empid holds
                                                // at this point. An empty table skips processing and
                                                // the completion alert.
                                                MyDataTable = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from dbo.temp_empid");
                                                if (MyDataTable.Rows.Count > 0)
                                                {
                                                    // The Sms_Api and shift tables are loaded once and
                                                    // passed to every CalculateAttendanceFast call, so
                                                    // they are not re-queried for each employee.
                                                    MyDataTable2 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from  Sms_Api");

                                                    MyDataTable1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from mst_shift order by shiftcode");
                                                    for (i = 0; i <= MyDataTable.Rows.Count - 1; i++)
                                                    {

                                                        EmpId = double.Parse(MyDataTable.Rows[i]["Empid"].ToString());
                                                        // Both dates are rebuilt as MM/dd/yyyy for
                                                        // DateTime.Parse. They parse correctly only under a
                                                        // month-first server culture.
                                                        fromdt = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
                                                        Dttodate = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);
                                                        //method to generate duty register
                                                        try
                                                        {

                                                            System.Web.HttpContext.Current.Session["con"] = System.Web.HttpContext.Current.Session["con"].ToString();
                                                            // The duty register is generated with the to-date
                                                            // passed as both date arguments. Any exception here
                                                            // skips the attendance, late-arrival and OT steps
                                                            // for this employee.
                                                            AttendanceCalculation.GenerateDutyRegisterforMonthFast(EmpId, DateTime.Parse(Dttodate), DateTime.Parse(Dttodate), System.Web.HttpContext.Current.Session["con"].ToString());
                                                            now = DateTime.Parse(fromdt);
                                                            now1 = DateTime.Parse(Dttodate);
                                                            //method to calculate attendance
                                                            try
                                                            {
                                                                // A failing attendance calculation is swallowed, so
                                                                // the late-arrival and OT rules still run for this
                                                                // employee.
                                                                AttendanceCalculation.CalculateAttendanceFast(EmpId, now, now1, System.Web.HttpContext.Current.Session["con"].ToString(), MyDataTable1, MyDataTable2, 0);
                                                            }
                                                            catch (Exception ex8)
                                                            {

                                                            }

                                                            DateTime fromdate11 = DateTime.Parse(Dttodate);
                                                            string monthname = fromdate11.ToString("MM");
                                                            string frmdate = monthname + "/01/" + fromdate11.Year.ToString();
                                                            // Builds first-of-month and last-of-month strings
                                                            // for the to-date's month. DaysInMonth supplies the
                                                            // last day, so February gives 28 or 29.
                                                            string todate = DateTime.Parse(Dttodate).ToString("MM") + "/" + DateTime.DaysInMonth(DateTime.Parse(Dttodate).Year, DateTime.Parse(Dttodate).Month).ToString() + "/" + DateTime.Parse(Dttodate).Year.ToString();
                                                            // Both rules use the month and year of the
                                                            // from-date. A range that crosses a month boundary
                                                            // applies them only to the starting month.
                                                            LateArrival(MyDataTable.Rows[i]["Empid"].ToString(), DateTime.Parse(fromdt).Month, DateTime.Parse(fromdt).Year, System.Web.HttpContext.Current.Session["con"].ToString());
                                                            OtinDays(MyDataTable.Rows[i]["Empid"].ToString(), DateTime.Parse(fromdt).Month, DateTime.Parse(fromdt).Year, System.Web.HttpContext.Current.Session["con"].ToString());

                                                        }
                                                        catch (Exception ex1)
                                                        {
                                                        }
                                                        finally
                                                        {

                                                        }
                                                    }
                                                    //End Attendance Process
                                                    message10 = "<script> alert('Message: Attendance Process Complete')</script>";

                                                    // The alert is registered once after the loop, even
                                                    // when some employees failed inside their swallowed
                                                    // try blocks.
                                                    this.Page.RegisterStartupScript("vv", message10);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }
        }
    }
}
