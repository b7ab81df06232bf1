/*
 * Shows employees whose attendance row for today has a positive late arrival, limited to the
 * branch ids in the session, and can download the same kind of list as CSV. On the first request
 * Page_Load picks the container class, localizes labels and grid headers from Session["language"],
 * sends users without a session id to Default.aspx, then binds the grid and checks rights.
 * CheckRights looks in the user's comma-separated permission codes for code 8. Binddata and the
 * export both pass the session branch list through SafeBranchList before putting it into the SQL
 * text. Grid1_DataBound adds a second header row of search boxes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TelreVo;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
public partial class DailyLateEmployee : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Tells browsers and proxies not to cache the page, so each visit runs the query again.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // Layout, text and data are set only on the first request; on postbacks the controls keep
        // these values through view state.
        if (!IsPostBack)
        {


            // Menu type "H" gets the container-fluid class; any other value gets container.
            if (Database.menutype == "H")
            {
                dailylate123.Attributes.Add("class", "container-fluid");
            }
            else
            {
                dailylate123.Attributes.Add("class", "container");

            }

            // This English check stands on its own, apart from the else-if chain that starts with
            // the Chinese check below.
            if (Session["language"] == "English")
            {
                lblDayofPresent.Text = "List of Late Employees";
                BtnImportFromExcel.Text = "Export Excel";
                Button1.Text = "Close";
                Grid1.Columns[0].HeaderText = "Employee Code";
                Grid1.Columns[1].HeaderText = "Employee Name";
                Grid1.Columns[2].HeaderText = "In Time";
                Grid1.Columns[3].HeaderText = "Out-Time";
                Grid1.Columns[4].HeaderText = "Status";

            }
            if (Session["language"] == "Chiness")
            {
                lblDayofPresent.Text = "List of Late Employees";
                BtnImportFromExcel.Text = "输出EXCEL";
                Button1.Text = "关闭";
                Grid1.Columns[0].HeaderText = "员工编号";
                Grid1.Columns[1].HeaderText = "员工姓名";
                Grid1.Columns[2].HeaderText = "出勤时间";
                Grid1.Columns[3].HeaderText = "迟到时间";
                Grid1.Columns[4].HeaderText = "状态";
            }
            else if (Session["language"] == "Thai")
            {
                lblDayofPresent.Text = "รายชื่อพนักงานล่าช้า";
                BtnImportFromExcel.Text = "ส่งออก Excel";
                Button1.Text = "ปิด";
                Grid1.Columns[0].HeaderText = "รหัสพนักงาน";
                Grid1.Columns[1].HeaderText = "ชื่อพนักงาน";
                Grid1.Columns[2].HeaderText = "ภายในเวลาที่กำหนด";
                Grid1.Columns[3].HeaderText = "นอกเวลา";
                Grid1.Columns[4].HeaderText = "สถานะ";
            }
            else if (Session["language"] == "Persian")
            {
                lblDayofPresent.Text = "فهرست کارکنان دیرکرد";
                BtnImportFromExcel.Text = "صادرات اکسل";
                Button1.Text = "بستن";
                Grid1.Columns[0].HeaderText = "کد کارمندی";
                Grid1.Columns[1].HeaderText = "نام کارمند";
                Grid1.Columns[2].HeaderText = "به موقع";
                Grid1.Columns[3].HeaderText = "خارج از زمان";
                Grid1.Columns[4].HeaderText = "وضعیت";
            }
            else if (Session["language"] == "Arabic")
            {
                lblDayofPresent.Text = "قائمة الموظفين المتأخرين";
                BtnImportFromExcel.Text = "تصدير إكسيل";
                Button1.Text = "أغلق";
                Grid1.Columns[0].HeaderText = "رمز الموظف";
                Grid1.Columns[1].HeaderText = "اسم الموظف";
                Grid1.Columns[2].HeaderText = "في الوقت";
                Grid1.Columns[3].HeaderText = "وقت خروج";
                Grid1.Columns[4].HeaderText = "الحالة";
            }
            else if (Session["language"] == "Turkish")
            {
                lblDayofPresent.Text = "Geç Çalışanların Listesi";
                BtnImportFromExcel.Text = "İhracat Excel";
                Button1.Text = "Kapat";
                Grid1.Columns[0].HeaderText = "Calisan kodu";
                Grid1.Columns[1].HeaderText = "Calisan ismi";
                Grid1.Columns[2].HeaderText = "Giris zamani";
                Grid1.Columns[3].HeaderText = "Cikis zamani";
                Grid1.Columns[4].HeaderText = "Statu";
            }

            // Response.Redirect(url) ends the response, so without a session user id neither
            // Binddata nor CheckRights runs.
            if (Session["uid"] == null)
                Response.Redirect("Default.aspx");
            Binddata();
            // Runs after Binddata, so the late-employee query has already run by the time a user
            // without permission is redirected.
            CheckRights();

        }
    }
    private void CheckRights()
    {
        string uid = Session["uid"].ToString().Trim();
        // The id is concatenated into the SQL below, so only all-digit ids get that far; anything
        // else goes to welcome.aspx.
        if (!Regex.IsMatch(uid, @"^\d+$"))
        {
            Response.Redirect("welcome.aspx");
            return;
        }
        System.Data.DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + uid);

        // When no Mst_user row matches, no redirect happens and the page stays.
        if (dt.Rows.Count > 0)
        {

            string perstring = "";
            int type = 8;
            bool ret = false;

            string per = dt.Rows[0]["per"].ToString();
            // Collects characters into perstring until a comma, then compares the token with 8; a
            // code counts only when a comma follows it. For "3,8,12," the tokens 3, 8 and 12 are
            // checked and 8 sets ret. For "3,8" only 3 is checked. An empty token, as in ",,",
            // makes Convert.ToInt32 throw.
            for (int i = 0; i < per.Length; i++)
            {
                char c = per[i];
                if (c.ToString() == ",")
                {
                    if (type == Convert.ToInt32(perstring))
                    {
                        ret = true;

                    }
                    perstring = "";
                }
                else
                {
                    perstring = perstring + c.ToString().Trim();
                }
            }
            if (ret == false)
                Response.Redirect("welcome.aspx");
        }
    }

    /// <summary>
    /// Accepts only comma-separated digit runs with optional spaces, such as " 1, 2 ,3", and
    /// returns them unchanged. Null, empty or any other text, such as "1;2", becomes "0", so the IN
    /// list can only ever hold numbers.
    /// </summary>
    private static string SafeBranchList(string branches)
    {
        if (branches == null || !Regex.IsMatch(branches, @"^\s*\d+(\s*,\s*\d+)*\s*$"))
            return "0";
        return branches;
    }

    public void Binddata()
    {
        string str = "";
        // With no session value, "0" is stored for later requests while str stays empty, and
        // SafeBranchList then turns it into "0".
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
            Session["Branch_per"] = "0";
        }
        str = SafeBranchList(str);

        string cs = HttpContext.Current.Session["con"].ToString();


        // Keeps rows with Latearrival > 0 whose dateoffice, formatted as style 101 (mm/dd/yyyy),
        // equals today's date in the same pattern. Style 108 gives hh:mi:ss and VARCHAR(5) cuts
        // it, so an IN1 of 09:12:45 shows as "09:12".
        DataTable dtEmployee = Database.ExecuteTextDataTable(cs, "SELECT     me.EmpCode, me.EmpName AS [EmployeeName],  Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime],  Ta.STATUS AS Status " +
                            " FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department where " +
                            "   me.DeptId = dbo.Mst_Department.DeptId and   ta.Latearrival>0 and " +

                            " Ta.EmpId = me.EmpId  and  me.branchId in(" + str + ") and convert(varchar(10),ta.dateoffice,101)='" + DateTime.Now.ToString("MM/dd/yyyy") + "' order by dateoffice");

        // Only Chinese gets its own empty-grid message; every other language shows the English
        // one.
        if (Session["language"] == "Chiness")
        {
            Grid1.EmptyDataText = "无数据 ";
        }
        else
        {
            Grid1.EmptyDataText = "No Data Found";
        }

        Grid1.DataSource = dtEmployee;
        Grid1.DataBind();
    }

    protected void BtnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("Employee.aspx?RowId=0");
    }
    /// <summary>
    /// Deletes the employee whose data key is on each row with a checked cbRows box, then binds
    /// again so the deleted rows drop out of the grid.
    /// </summary>
    protected void BtnDel_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow gvrow in Grid1.Rows)
        {
            CheckBox chkdel = (CheckBox)gvrow.FindControl("cbRows");
            if (chkdel.Checked)
            {
                int Rowid = Convert.ToInt32(Grid1.DataKeys[gvrow.RowIndex].Value);
                BusinessObject.Deletemst_employee(Rowid);
            }
        }
        Binddata();
    }
    protected void BtnImportFromExcel_Click(object sender, EventArgs e)
    {
        string header = string.Empty;
        string str = "";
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
            Session["Branch_per"] = "0";
        }
        str = SafeBranchList(str);

        string cs = HttpContext.Current.Session["con"].ToString();

        // Same query as Binddata with one extra filter, len(ReginDate)<1. A NULL ReginDate gives a
        // NULL length, which fails the test, so the export can hold fewer rows than the grid.
        DataTable dt = Database.ExecuteTextDataTable(cs, "SELECT     me.EmpCode, me.EmpName AS [EmployeeName],  Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime],Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime],  Ta.STATUS AS Status " +
                           " FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department where " +
                           "   me.DeptId = dbo.Mst_Department.DeptId and  len(ReginDate)<1 and  ta.Latearrival>0 and " +

                           " Ta.EmpId = me.EmpId  and  me.branchId in(" + str + ") and convert(varchar(10),ta.dateoffice,101)='" + DateTime.Now.ToString("MM/dd/yyyy") + "' order by dateoffice");

        // Header names are always English, whatever the session language. Their order matches the
        // five query columns: EmpCode, EmployeeName, InTime, OutTime, Status.
        string Columns = "Employee Code,Employee Name,In Time,Out-Time,Status";

        string[] Fields = Columns.Split(',');
        foreach (string field in Fields)
            header += field + ',';

        // Each field in the header and in every row ends with a comma, so each line has a trailing
        // comma before the CRLF.
        header += "\r\n";

        if (dt.Rows.Count > 0)
        {
            foreach (DataRow dr in dt.Rows)
            {
                foreach (DataColumn dc in dt.Columns)
                {
                    // Commas inside values become semicolons so they cannot split a field; for
                    // example "Smith, J" is written as "Smith; J".
                    header += dr[dc.ColumnName].ToString().Replace(",", ";") + ',';
                }
                header += "\r\n";
            }
        }

        // Clear discards the page markup so the download holds only the CSV text. End stops the
        // rest of the page from running after the flush.
        Response.Clear();
        Response.Buffer = true;
        Response.AddHeader("content-disposition", "attachment;filename=TotalDailyLateComming.csv");
        Response.Charset = "";
        Response.ContentType = "application/text";
        Response.Output.Write(header);
        Response.Flush();
        Response.End();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("Welcome.aspx");
    }
    protected void Grid1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Fires after each bind and builds an extra header row. Columns 0 and 6 get an empty label,
    /// columns 1 to 5 get a 140-pixel text box, and any other index gets no cell.
    /// </summary>
    protected void Grid1_DataBound(object sender, EventArgs e)
    {
        try
        {
            GridViewRow row = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);
            for (int i = 0; i < Grid1.Columns.Count; i++)
            {
                TableHeaderCell cell = new TableHeaderCell();
                TextBox txtSearch = new TextBox();
                Label lblcount = new Label();

                if (i == 0 || i == 6)
                {
                    lblcount.Attributes["placeholder"] = "";
                    lblcount.Width = 70;
                    lblcount.CssClass = "search_textbox";

                    cell.Controls.Add(lblcount);
                    row.Controls.Add(cell);
                }
                else if (i == 1 || i == 2 || i == 3 || i == 4 || i == 5)
                {
                    txtSearch.Attributes["placeholder"] = "";
                    txtSearch.Width = 140;
                    txtSearch.Height = 22;
                    txtSearch.CssClass = "search_textbox";

                    cell.Controls.Add(txtSearch);
                    row.Controls.Add(cell);
                }
            }
            // Inserting at index 1 of the header row's parent puts the new row directly under the
            // real header. With no data rows HeaderRow can be null, and the empty catch swallows
            // the resulting exception.
            Grid1.HeaderRow.Parent.Controls.AddAt(1, row);
        }
        catch (Exception ex) { }
    }
}
