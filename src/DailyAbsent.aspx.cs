/*
 * Shows today's absent employees for the user's permitted branches, with captions chosen by the
 * session language, and offers a CSV download. On first load it sets the layout class from the
 * menu type, localizes labels and grid headers, redirects anonymous visitors, binds the grid and
 * then checks that the user's permission list grants page id 8. The export button runs its own
 * query, which uses different filters from the grid. After each bind, a second header row of
 * search boxes is inserted beneath the grid's header.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using TelreVo;
using System.Net.NetworkInformation;
using Aspose.Excel;
using DoNetTool.Common;

public partial class DailyAbsentEmployee : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            // Redirect User to Login Page if Session variable is null.

            if (Database.menutype == "H")
            {
                // A menu type of "H" gives a full-width container; any other value gives the
                // fixed-width one.
                dailyabsent123.Attributes.Add("class", "container-fluid");
            }
            else
            {
                dailyabsent123.Attributes.Add("class", "container");
            }

            if (Session["language"] == "English")
            {

                lblDayofPresent.Text = " List of Absent Employees";
                BtnImportFromExcel.Text = "Export Excel";
                Button1.Text = "Close";
                Grid1.Columns[0].HeaderText = "Employee Code";
                Grid1.Columns[1].HeaderText = "Employee Name";
                Grid1.Columns[2].HeaderText = "In Time";
                Grid1.Columns[3].HeaderText = "Out-Time";
                Grid1.Columns[4].HeaderText = "Status";
            }

            // This chain is separate from the English check above, so a language matching none of
            // these branches keeps the English captions if it is "English" and the markup defaults
            // otherwise.
            if (Session["language"] == "Chiness")
            {

                lblDayofPresent.Text = " 矿工人数";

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


                lblDayofPresent.Text = "รายชื่อพนักงานที่ขาด";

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


                lblDayofPresent.Text = "فهرست کارمندان خالی";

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


                lblDayofPresent.Text = " قائمة الموظفين الغائبين";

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


                lblDayofPresent.Text = "Çalışmayanların Listesi";

                BtnImportFromExcel.Text = "İhracat Excel";
                Button1.Text = "Kapat";
                Grid1.Columns[0].HeaderText = "Calisan kodu";
                Grid1.Columns[1].HeaderText = "Calisan ismi";
                Grid1.Columns[2].HeaderText = "Giris zamani";
                Grid1.Columns[3].HeaderText = "Cikis zamani";
                Grid1.Columns[4].HeaderText = "Statu";
            }
            Title = "Realtime-Employee List";
            // The session check comes after localization, so captions are set even for a visitor
            // who is then redirected.
            if (Session["uid"] == null)
            {

                Response.Redirect("Default.aspx");
                return;
            }
            Binddata();
            CheckRights();
        }
    }

    /// <summary>
    /// Same comma-token parsing as other pages: a token counts only when a comma follows it, and
    /// the user is sent to welcome.aspx unless one token equals 8.
    /// </summary>
    private void CheckRights()
    {
        string per = "";
        string token = "";
        bool IsRight = false;
        int CurrId = 8;
        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
        if (dt.Rows.Count > 0)
        {
            per = dt.Rows[0]["per"].ToString();
            for (int i = 0; i < per.Length; i++)
            {
                char ch = per[i];

                if (ch.ToString() == ",")
                {
                    if (CurrId == Convert.ToInt32(token))
                    {
                        IsRight = true;
                    }
                    token = "";
                }
                else
                {
                    token = token + ch.ToString().Trim();
                }
            }
            if (IsRight == false)
            {

                Response.Redirect("welcome.aspx");
            }
        }
    }

    public void Binddata()
    {
        string str = "";
        // The branch permission string is pasted into the IN list below; an empty value becomes
        // "0". When the key is missing, only the session entry is set to "0", and str is left
        // unchanged.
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

        DataTable dtb;
        // An employee counts as absent when today's attendance row has no IN1 punch. Style 108
        // gives hh:mi:ss and VARCHAR(5) keeps hh:mi, so 09:05:33 shows as "09:05". The date match
        // compares style 101 text with today as MM/dd/yyyy.
        dtb = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "SELECT     me.EmpCode, me.EmpName AS [EmployeeName],  " +
             "Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime],  Ta.STATUS AS Status  " +
             "FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department where    me.DeptId = dbo.Mst_Department.DeptId " +
             " and  Ta.IN1  is null and  Ta.EmpId = me.EmpId " +
             " and me.active=1 and  me.branchId in(" + str + ") and convert(varchar(10),ta.dateoffice,101)='" + DateTime.Now.ToString("MM/dd/yyyy") + "'" +
             " order by dateoffice");



        // Only "Chiness" gets a translated empty message; every other language sees English.
        if (Session["language"] == "Chiness")
        {
            Grid1.EmptyDataText = "无数据";
        }
        else
        {
            Grid1.EmptyDataText = "No Data Found";
        }
        Grid1.DataSource = dtb;
        Grid1.DataBind();
    }

    protected void BtnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("Employee.aspx?RowId=0");
    }


    protected void BtnDel_Click(object sender, EventArgs e)
    {
        CheckBox cb;
        int RowId, Result;
        foreach (GridViewRow row in Grid1.Rows)
        {
            cb = (CheckBox)row.FindControl("cbRows");

            if (cb.Checked)
            {
                // The row's data key is passed to the business-object delete for each checked row,
                // and the grid is rebound once after the loop.
                RowId = System.Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value);
                Result = TelreVo.BusinessObject.Deletemst_employee(RowId);
            }
        }
        Binddata();
    }

    protected void BtnImportFromExcel_Click(object sender, EventArgs e)
    {
        string _csvOutput = string.Empty;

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

        // Unlike the grid, this query selects rows with absentvalue=1 and an empty ReginDate, does
        // not filter on active employees, and does not test IN1.
        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "SELECT     me.EmpCode, me.EmpName AS [EmployeeName],  " +
           "Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime],  Ta.STATUS AS Status  " +
           "FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department where    me.DeptId = dbo.Mst_Department.DeptId and " +
           "   ta.absentvalue=1 and len(ReginDate)<1  and  Ta.EmpId = me.EmpId  and  me.branchId in(" + str + ") and convert(varchar(10),ta.dateoffice,101)='" + DateTime.Now.ToString("MM/dd/yyyy") + "'" +
           " order by dateoffice");
      
       
        //-----Start CSV--------
        string columnValue;
        columnValue = "Employee Code,Employee Name,In Time,Out-Time,Status";
        // Each header name is followed by a comma, so every CSV line, data lines included, ends
        // with a trailing comma before CRLF.
        foreach (string colvalue in columnValue.Split(','))
        {
            _csvOutput = _csvOutput + colvalue + ',';
        }
        _csvOutput = _csvOutput + "\r\n";

        if (dt.Rows.Count > 0)
        {
            foreach (DataRow dr in dt.Rows)
            {
                foreach (DataColumn dc in dt.Columns)
                {
                    // Commas inside values become semicolons so a value such as "Smith, J" stays
                    // in one cell as "Smith; J".
                    _csvOutput = _csvOutput + dr[dc.ColumnName].ToString().Replace(",", ";") + ',';
                }
                _csvOutput = _csvOutput + "\r\n";
            }
        }
        // Clearing the buffer drops any page markup already written, so the download contains only
        // the CSV text.
        Response.Clear();
        Response.Buffer = true;
        Response.AddHeader("content-disposition", "attachment;filename=TotalDailyAbsent.csv");
        Response.Charset = "";

        Response.ContentType = "application/text";
        Response.Output.Write(_csvOutput);
        Response.Flush();
        // Response.End stops the rest of the page lifecycle, so no HTML is appended after the
        // file.
        Response.End();
    }
    //-----END CSV------
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("Welcome.aspx");
    }

    protected void Grid1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void Grid1_DataBound(object sender, EventArgs e)
    {
        try
        {
            // The new row is built as a header-type row so it renders with header cells and
            // styling.
            GridViewRow HeaderGridRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);

            for (int i = 0; i < Grid1.Columns.Count; i++)
            {

                TableHeaderCell HeaderCell = new TableHeaderCell();
                TextBox txtclum11 = new TextBox();

                Label txtclum = new Label();

                // Columns 0 and 6 get an empty label and columns 1 to 5 get a 140-pixel text box;
                // any other column index gets no cell at all.
                if (i == 0 || i == 6)
                {
                    txtclum.Attributes["placeholder"] = "";
                    txtclum.Width = 70;
                    txtclum.CssClass = "search_textbox";
                    HeaderCell.Controls.Add(txtclum);
                    HeaderGridRow.Controls.Add(HeaderCell);
                }
                else if (i == 1 || i == 2 || i == 3 || i == 4 || i == 5)
                {
                    txtclum11.Attributes["placeholder"] = "";
                    txtclum11.Width = 140;
                    txtclum11.Height = 22;
                    txtclum11.CssClass = "search_textbox";
                    HeaderCell.Controls.Add(txtclum11);
                    HeaderGridRow.Controls.Add(HeaderCell);
                }

            }
            // Index 0 of the grid's inner table holds the original header, so inserting at 1
            // places the search row right beneath it. If the grid has no header row, for example
            // when no data is bound, this access throws and the catch leaves the grid as it is.
            Grid1.HeaderRow.Parent.Controls.AddAt(1, HeaderGridRow);


        }

        catch (Exception ex)
        {
        }

    }
}
