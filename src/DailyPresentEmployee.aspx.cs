/*
 * Shows today's attendance for the branches stored in the session and can download the same rows
 * as a CSV file. On the first request, Page_Load sets the layout class and captions from
 * Session["language"]. It then sends users without Session["uid"] to Default.aspx, or calls
 * Binddata and CheckRights, which redirects to welcome.aspx unless the user's per list holds right
 * 8. Binddata and the export handler run the same query, filtered by Session["Branch_per"] and the
 * current date. Grid1_DataBound then adds a row of search boxes under the grid header after each
 * bind.
 */
using System;
using System.Data;
using System.Globalization;

public partial class DailyPresentEmployee : System.Web.UI.Page
{
    protected global::System.Web.UI.WebControls.Panel Panel1;

    protected global::System.Web.UI.WebControls.Label lblmsg;

    protected global::System.Web.UI.WebControls.Label lblDayofPresent;

    protected global::System.Web.UI.WebControls.GridView Grid1;

    protected global::System.Web.UI.WebControls.Button BtnImportFromExcel;

    protected global::System.Web.UI.WebControls.Button Button1;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl dailypresent123;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Turning off caching makes the browser ask the server again on each visit, so the session
        // checks below run every time.
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
        if (!this.IsPostBack)
        {
            // A menutype of "H" gives the full-width container-fluid layout; any other value gives
            // the fixed-width container.
            if (Database.menutype == "H")
            {
                dailypresent123.Attributes.Add("class", "container-fluid");
            }
            else
            {
                dailypresent123.Attributes.Add("class", "container");
            }

            // The English block stands alone and the other languages form one if/else-if chain. A
            // language that matches none of them, or no language at all, leaves the captions from
            // the page markup in place.
            if ((Session["language"] as string) == "English")
            {
                lblDayofPresent.Text = "Day of Present";
                BtnImportFromExcel.Text = "Export Excel";
                Button1.Text = "close";
                // Headers are set by position, so the grid needs at least five columns, with
                // indexes 0 to 4 taking code, name, in time, out time and status.
                Grid1.Columns[0].HeaderText = "Employee Code";
                Grid1.Columns[1].HeaderText = "Employee Name";
                Grid1.Columns[2].HeaderText = "In Time";
                Grid1.Columns[3].HeaderText = "Out-Time";
                Grid1.Columns[4].HeaderText = "Status";
            }

            if ((Session["language"] as string) == "Chiness")
            {
                lblDayofPresent.Text = "出勤天数";
                BtnImportFromExcel.Text = "输出EXCEL";
                Button1.Text = "关闭";
                Grid1.Columns[0].HeaderText = "员工编号";
                Grid1.Columns[1].HeaderText = "员工姓名";
                Grid1.Columns[2].HeaderText = "出勤时间";
                Grid1.Columns[3].HeaderText = "迟到时间";
                Grid1.Columns[4].HeaderText = "状态";
            }
            else if ((Session["language"] as string) == "Thai")
            {
                lblDayofPresent.Text = "วันปัจจุบัน";
                BtnImportFromExcel.Text = "ส่งออก Excel";
                Button1.Text = "ปิด";
                Grid1.Columns[0].HeaderText = "รหัสพนักงาน";
                Grid1.Columns[1].HeaderText = "ชื่อพนักงาน";
                Grid1.Columns[2].HeaderText = "ภายในเวลาที่กำหนด";
                Grid1.Columns[3].HeaderText = "นอกเวลา";
                Grid1.Columns[4].HeaderText = "สถานะ";
            }
            else if ((Session["language"] as string) == "Persian")
            {
                lblDayofPresent.Text = "اطلاعات روزانه";
                BtnImportFromExcel.Text = "صادرات اکسل";
                Button1.Text = "بستن";
                Grid1.Columns[0].HeaderText = "کد کارمندی";
                Grid1.Columns[1].HeaderText = "نام کارمند";
                Grid1.Columns[2].HeaderText = "ورود";
                Grid1.Columns[3].HeaderText = "خروج";
                Grid1.Columns[4].HeaderText = "وضعیت";
            }
            else if ((Session["language"] as string) == "Arabic")
            {
                lblDayofPresent.Text = "يوم من الحاضر";
                BtnImportFromExcel.Text = "تصدير إكسيل";
                Button1.Text = "أغلق";
                Grid1.Columns[0].HeaderText = "رمز الموظف";
                Grid1.Columns[1].HeaderText = "اسم الموظف";
                Grid1.Columns[2].HeaderText = "في الوقت";
                Grid1.Columns[3].HeaderText = "وقت خروج";
                Grid1.Columns[4].HeaderText = "الحالة";
            }
            else if ((Session["language"] as string) == "Turkish")
            {
                lblDayofPresent.Text = "Günün Günü";
                BtnImportFromExcel.Text = "İhracat Excel";
                Button1.Text = "Kapat";
                Grid1.Columns[0].HeaderText = "Calisan kodu";
                Grid1.Columns[1].HeaderText = "Calisan ismi";
                Grid1.Columns[2].HeaderText = "Giris zamani";
                Grid1.Columns[3].HeaderText = "Cikis zamani";
                Grid1.Columns[4].HeaderText = "Statu";
            }

            this.Title = "Realtime-Employee List";
            // Binddata runs before CheckRights, so the attendance query runs even for a user whom
            // CheckRights then sends to welcome.aspx.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
            }
            else
            {
                Binddata();
                CheckRights();
            }
        }
    }

    /// <summary>
    /// This page needs right 8 in Mst_user.per. Only numbers followed by a comma count. For
    /// example, "2,8," passes and "2,8" does not. Two adjacent commas leave token empty and make the
    /// conversion throw.
    /// </summary>
    private void CheckRights()
    {
        System.Data.DataTable dtr = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
        // When no Mst_user row matches the id, no rights are checked and the user stays on the
        // page.
        if (dtr.Rows.Count > 0)
        {
            string token;
            token = "";
            int rightId = 8;
            bool hasRight = false;
            object ch;
            for (int i = 0; i < dtr.Rows[0]["per"].ToString().Length; i++)
            {
                ch = dtr.Rows[0]["per"].ToString()[i];
                if (ch.ToString() == ",")
                {
                    if (rightId == Convert.ToInt32(token))
                    { hasRight = true; }
                    token = "";
                }
                else
                {
                    token = token + ch.ToString().Trim();
                }
            }

            if (!hasRight)
            {
                Response.Redirect("welcome.aspx");
            }
        }
    }

    public void Binddata()
    {
        string emp;
        emp = "";
        // Branch_per is written straight into the IN list, so "1,3" gives me.branchId in(1,3). An
        // empty stored value becomes 0, which keeps that list from being empty. When the key is
        // missing, the session gets "0" but emp stays empty for this request.
        if (Session["Branch_per"] != null)
        {
            emp = Session["Branch_per"].ToString();

            if (emp.Length == 0)
            {
                emp = "0";
            }
        }
        else
        {
            Session["Branch_per"] = "0";
        }

        // Style 108 formats a time as hh:mi:ss and VARCHAR(5) cuts it to hh:mi, so 08:47:15 shows
        // as 08:47; Right(...,7) of that five-character string returns it whole. Rows whose IN1 is
        // null fail LEN(...)>10 and are left out. Style 101 writes dateoffice as mm/dd/yyyy, and
        // the C# side uses the same pattern with the invariant culture, so the separators stay
        // slashes whatever the server culture.
        DataTable dt = Database.ExecuteTextDataTable(
            System.Web.HttpContext.Current.Session["con"].ToString(),
            "SELECT     me.EmpCode, me.EmpName AS [EmployeeName],  Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime]," +
            "Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime],  Ta.STATUS AS Status  FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department where " +
            "   me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = me.EmpId  and LEN(ta.IN1)>10  and  me.branchId in(" + emp + ") and convert(varchar(10),ta.dateoffice,101)='" + System.DateTime.Now.ToString("MM/dd/yyyy", DateTimeFormatInfo.InvariantInfo) + "' order by dateoffice");

        // The empty-data text is set before DataBind so the grid can show it when the query
        // returns no rows.
        if (Session["language"] == "Chiness")
        {
            Grid1.EmptyDataText = "无数据";
        }
        else
        {
            Grid1.EmptyDataText = "No Data Found";
        }

        Grid1.DataSource = dt;
        Grid1.DataBind();
    }

    protected void BtnAdd_Click(object sender, System.EventArgs e)
    {
        Response.Redirect("Employee.aspx?RowId=0");
    }

    protected void BtnDel_Click(object sender, System.EventArgs e)
    {
        foreach (System.Web.UI.WebControls.GridViewRow r in Grid1.Rows)
        {
            System.Web.UI.WebControls.CheckBox chkRow = (System.Web.UI.WebControls.CheckBox)r.FindControl("cbRows");
            if (chkRow.Checked)
            {
                // DataKeys is indexed by RowIndex, so each checked row's key is read from the same
                // position, converted to an int and passed to Deletemst_employee. Binddata reloads
                // the grid once every row has been visited.
                int id = Convert.ToInt32(this.Grid1.DataKeys[r.RowIndex].Value);
                int retu = TelreVo.BusinessObject.Deletemst_employee(id);
            }
        }
        Binddata();
    }

    /// <summary>
    /// Builds the CSV text in memory from the same query Binddata runs and sends it as a download
    /// in place of the page.
    /// </summary>
    protected void BtnImportFromExcel_Click(object sender, System.EventArgs e)
    {
        string _Exceldata = string.Empty;
        string emp;
        emp = "";
        if (Session["Branch_per"] != null)
        {
            emp = Session["Branch_per"].ToString();

            if (emp.Length == 0)
            {
                emp = "0";
            }
        }
        else
        {
            Session["Branch_per"] = "0";
        }

        DataTable dt = Database.ExecuteTextDataTable(
            System.Web.HttpContext.Current.Session["con"].ToString(),
            "SELECT     me.EmpCode, me.EmpName AS [EmployeeName],  Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime]," +
            "Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7)   AS [OutTime],  Ta.STATUS AS Status  FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department where " +
            "   me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = me.EmpId  and LEN(ta.IN1)>10  and  me.branchId in(" + emp + ") and convert(varchar(10),ta.dateoffice,101)='" + System.DateTime.Now.ToString("MM/dd/yyyy", DateTimeFormatInfo.InvariantInfo) + "' order by dateoffice");

        // The header comes from a fixed list rather than from the DataTable; its order matches the
        // query columns EmpCode, EmployeeName, InTime, OutTime and Status.
        string result = "Employee Code,Employee Name,In Time,Out-Time,Status";
        string[] StrDefColumns = result.Split(',');
        foreach (string _strColumns in StrDefColumns)
        {
            // Every field, header or data, is followed by a comma, so each line ends with one, as
            // in "Employee Code,...,Status,".
            _Exceldata += _strColumns + ',';
        }

        _Exceldata += "\r\n";

        if (dt.Rows.Count > 0)
        {
            foreach (DataRow _dataRow in dt.Rows)
            {
                foreach (DataColumn _dataColmn in dt.Columns)
                {
                    // Commas inside a value become semicolons so they cannot split a field; "A, B"
                    // is written as "A; B".
                    _Exceldata += _dataRow[_dataColmn.ColumnName].ToString().Replace(",", ";") + ',';
                }
                _Exceldata += "\r\n";
            }
        }

        // Clearing drops any output already buffered, so the response holds only the CSV text, and
        // the attachment header makes the browser save it as TotalDailyPresent.csv.
        Response.Clear();
        Response.Buffer = true;
        Response.AddHeader("content-disposition", "attachment;filename=TotalDailyPresent.csv");
        Response.Charset = "";
        Response.ContentType = "application/text";
        Response.Output.Write(_Exceldata);
        Response.Flush();
        // Ending the response after the flush stops the page from rendering its markup after the
        // file content.
        Response.End();
    }

    protected void Button1_Click(object sender, System.EventArgs e)
    {
        Response.Redirect("Welcome.aspx");
    }

    protected void Grid1_SelectedIndexChanged(object sender, System.EventArgs e)
    {

    }

    protected void Grid1_DataBound(object sender, System.EventArgs e)
    {
        // Adds a second header row holding search boxes
        try
        {
            System.Web.UI.WebControls.GridViewRow r = new System.Web.UI.WebControls.GridViewRow(0, 0, System.Web.UI.WebControls.DataControlRowType.Header, System.Web.UI.WebControls.DataControlRowState.Normal);
            // One cell is built per grid column. Columns 0 and 6 get a label 70 wide, and columns
            // 1 to 5 get a text box 140 by 22, all with class search_textbox. A column past index
            // 6 gets no cell.
            for (int c = 0; c < Grid1.Columns.Count; c++)
            {
                System.Web.UI.WebControls.TableHeaderCell cell = new System.Web.UI.WebControls.TableHeaderCell();
                System.Web.UI.WebControls.TextBox txtSearch = new System.Web.UI.WebControls.TextBox();
                System.Web.UI.WebControls.Label lblSearch = new System.Web.UI.WebControls.Label();
                if (c == 0)
                {
                    lblSearch.Attributes["placeholder"] = string.Empty;
                    lblSearch.Width = 70;
                    lblSearch.CssClass = "search_textbox";
                    cell.Controls.Add(lblSearch);
                    r.Controls.Add(cell);
                }
                else if (c == 1)
                {
                    txtSearch.Attributes["placeholder"] = string.Empty;
                    txtSearch.Width = 140;
                    txtSearch.Height = 22;
                    txtSearch.CssClass = "search_textbox";
                    cell.Controls.Add(txtSearch);
                    r.Controls.Add(cell);
                }
                else if (c == 2)
                {
                    txtSearch.Attributes["placeholder"] = string.Empty;
                    txtSearch.Width = 140;
                    txtSearch.Height = 22;
                    txtSearch.CssClass = "search_textbox";
                    cell.Controls.Add(txtSearch);
                    r.Controls.Add(cell);
                }
                else if (c == 3)
                {
                    txtSearch.Attributes["placeholder"] = string.Empty;
                    txtSearch.Width = 140;
                    txtSearch.Height = 22;
                    txtSearch.CssClass = "search_textbox";
                    cell.Controls.Add(txtSearch);
                    r.Controls.Add(cell);
                }
                else if (c == 4)
                {
                    txtSearch.Attributes["placeholder"] = string.Empty;
                    txtSearch.Width = 140;
                    txtSearch.Height = 22;
                    txtSearch.CssClass = "search_textbox";
                    cell.Controls.Add(txtSearch);
                    r.Controls.Add(cell);
                }
                else if (c == 5)
                {
                    txtSearch.Attributes["placeholder"] = string.Empty;
                    txtSearch.Width = 140;
                    txtSearch.Height = 22;
                    txtSearch.CssClass = "search_textbox";
                    cell.Controls.Add(txtSearch);
                    r.Controls.Add(cell);
                }
                else if (c == 6)
                {
                    lblSearch.Attributes["placeholder"] = string.Empty;
                    lblSearch.Width = 70;
                    lblSearch.CssClass = "search_textbox";
                    cell.Controls.Add(lblSearch);
                    r.Controls.Add(cell);
                }
            }
            // The header row's parent is the grid's inner table, so inserting at index 1 places
            // the new row directly after the header. If HeaderRow is null because no header was
            // rendered, the exception is caught and the page shows without the search row.
            Grid1.HeaderRow.Parent.Controls.AddAt(1, r);
        }
        catch (Exception)
        {

        }
    }
}
