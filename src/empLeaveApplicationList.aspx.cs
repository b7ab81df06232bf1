/*
 * Shows an employee the leave applications of colleagues in their own department, leaving out
 * their own, with localized headers, row deletion and a search header row. Page_Load picks
 * hard-coded translations by Session["language"], sends sessions without a uid to Default.aspx and
 * binds through Binddata1, and every later rebind also goes through Binddata1. Loading the page
 * does not call CheckRights; of the two delete handlers, only BtnDel_Click does. The code reads
 * the session values "con", "uid", "empid", "DeptID" and "language".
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

public partial class empLeaveApplicationList : System.Web.UI.Page
{
    /// <summary>
    /// Static, so one value is shared by every request and every user of this page.
    /// </summary>
    public static int parentid;
    /// <summary>
    /// Redirects to welcome.aspx unless right 29 is listed in the user's comma-separated "per"
    /// column. Only numbers followed by a comma are compared, so "5,29," passes while "5,29" is
    /// denied.
    /// </summary>
    private void CheckRights()
    {
        
        try
        {

            DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Convert.ToInt32(Session["uid"].ToString().Trim()));
            if (dt.Rows.Count > 0)
            {
                string token = "";
                int rightId = 29;
                bool hasRight = false;
                char ch;
                string permissions = dt.Rows[0]["per"].ToString();
                // Characters gather into token, with whitespace removed, until a comma closes the
                // number.
                for (int i = 0; i < permissions.Length; i++)
                {
                    ch = permissions[i];
                    if (ch.ToString() == ",")
                    {
                        // An empty token between two commas makes Convert.ToInt32 throw, which
                        // ends in the redirect of the general catch.
                        if (rightId == Convert.ToInt32(token))
                            hasRight = true;
                        token = "";
                    }
                    else
                    {
                        token = token + ch.ToString().Trim();
                    }
                }
                if (!hasRight)
                    Response.Redirect("welcome.aspx");
            }
            else
                Response.Redirect("welcome.aspx");

        }
        catch (System.Threading.ThreadAbortException)
        {
            // Response.Redirect throws ThreadAbortException to end the request, so it is rethrown
            // rather than handled as a failure below.
            throw;
        }
        catch (Exception ex)
        {
            // Any other error, such as a missing session value, denies access.
            Response.Redirect("welcome.aspx");
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Keeps the browser from serving this list from its cache.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            if (Database.menutype == "H")
            {
                empleaveapplicationlist1.Attributes.Add("class", "container-fluid");
            }
            else
            {
                empleaveapplicationlist1.Attributes.Add("class", "container");
            }

            // Each branch sets the caption, both button texts and the headers of columns 0 to 5 in
            // one language. A language that matches no branch keeps the texts the page already
            // has.
            if (Session["language"] == "English")
            {

                lblLeaveApplicationList.Text = "Leave Application List";
                Btnadd.Text = "Delete";
                Button1.Text = "close";
                Grid1.Columns[0].HeaderText = "Select";
                Grid1.Columns[1].HeaderText = "Employee Name";
                Grid1.Columns[2].HeaderText = "Leave Date";
                Grid1.Columns[3].HeaderText = "Department Name";
                Grid1.Columns[4].HeaderText = "Leave Type";
                Grid1.Columns[5].HeaderText = "Status";

            }
            else if (Session["language"] == "Thai")
            {
                lblLeaveApplicationList.Text = "ออกจากรายการใบสมัคร";
                Btnadd.Text = "ลบ";
                Button1.Text = "ปิด";
                Grid1.Columns[0].HeaderText = "เลือก";
                Grid1.Columns[1].HeaderText = "ชื่อพนักงาน";
                Grid1.Columns[2].HeaderText = "วันที่ออก";
                Grid1.Columns[3].HeaderText = "ชื่อห้างสรรพสินค้า";
                Grid1.Columns[4].HeaderText = "ออกจากประเภท";
                Grid1.Columns[5].HeaderText = "สถานะ";
            }
            else if (Session["language"] == "Persian")
            {
                lblLeaveApplicationList.Text = "لیست برنامه را ترک کنید";
                Btnadd.Text = "حذف";
                Button1.Text = "بستن";
                Grid1.Columns[0].HeaderText = "انتخاب";
                Grid1.Columns[1].HeaderText = "نام کارمند";
                Grid1.Columns[2].HeaderText = "تاریخ خروج";
                Grid1.Columns[3].HeaderText = "نام دپارتمان";
                Grid1.Columns[4].HeaderText = "نوع خروج";
                Grid1.Columns[5].HeaderText = "وضعیت";
            }
            else if (Session["language"] == "Arabic")
            {
                lblLeaveApplicationList.Text = "قاىمة طلبات الاجازة/ المغادرة";
                Btnadd.Text = "احذف/حذف";
                Button1.Text = "اغلق/اغلاق";
                Grid1.Columns[0].HeaderText = "اختر";
                Grid1.Columns[1].HeaderText = "اسم الموظف";
                Grid1.Columns[2].HeaderText = "تاريخ الاجازة/ المغادرة";
                Grid1.Columns[3].HeaderText = "اسم القسم";
                Grid1.Columns[4].HeaderText = "نوع الإجازة";
                Grid1.Columns[5].HeaderText = "الحالة";
            }
            else if (Session["language"] == "Turkish")
            {
                lblLeaveApplicationList.Text = "Uygulama Listesinden Ayrıl";
                Btnadd.Text = "Sil";
                Button1.Text = "Kapat";
                Grid1.Columns[0].HeaderText = "Secim";
                Grid1.Columns[1].HeaderText = "Calisan ismi";
                Grid1.Columns[2].HeaderText = "Ayrilma tarihi";
                Grid1.Columns[3].HeaderText = "Depaartman adi";
                Grid1.Columns[4].HeaderText = "Erken cikis";
                Grid1.Columns[5].HeaderText = "Statu";
            }

            // The title stays in English whatever the language.
            Title = "Realtime-Leave Application List";
            // The headers are already localized when this check sends a sessionless request to
            // Default.aspx. Otherwise the grid is bound without any rights check.
            if (Session["uid"] == null) //no session  
            {
                Response.Redirect("Default.aspx");
                return;
            }
            else
            { Binddata1(); }
        }
    }
    protected void Grid1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The new page index is set first, and the grid is then refilled, because no data source
        // is kept between postbacks.
        Grid1.PageIndex = e.NewPageIndex;
        Binddata1();
    }
    /// <summary>
    /// Lists the department's applications only if the employee's row in Mst_Employee has an
    /// EmailAddress equal to some department's Dept_Description. The second query takes the
    /// department from Session["DeptID"], removes the employee's own applications with empid, uses
    /// Distinct to drop duplicate joined rows, and formats ApplicationDate as dd/mm/yyyy.
    /// </summary>
    public void Binddata1()
    {
               // A missing Session["empid"] throws here, and nothing in this method catches it.
               int empid = Convert.ToInt32(Session["empid"].ToString());

        DataTable dt1;
              DataTable dt =
        Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(),
        "select * from  Mst_Employee e   ,Mst_Department  d where e.EmailAddress=d.Dept_Description and e.EmpId="+empid+"");
        // When the first query finds nothing, or the second returns no rows, the method returns
        // without binding, so the grid keeps whatever it already showed.
        if (dt.Rows.Count > 0)
        {
            dt1 =
              Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(),
              "select Distinct    Rwid,e.EmpName,l.Fromdate,convert(char(10),l.ApplicationDate,103) as ApplicationDate " +
              ",l.ApprovedStatus,Dept_name,   l.Todate,l.Reason,c.LTypeName,l.Dur1,l.Dur2,l.Dur3,l.Dur4" +
              ",l.ApprovedStatus,l.ApprovedBy from  Mst_LeaveApplication l,mst_Employee e ," +
              "Mst_LeaveType c,Mst_Department dept" +
              " where l.Empid=e.empid   and c.LeaveTypeiD=l.leaveid      And  dept.deptid=e.DeptId  and    e.deptid=" + Convert.ToInt32(Session["DeptID"]) + "  and e.empid!=" + empid + " order BY Fromdate     Desc ");
            if (dt1.Rows.Count > 0)
            {
                Grid1.DataSource = dt1;
                Grid1.DataBind();
                return;
            }
        }
    }
    /// <summary>
    /// Rights are checked first because a postback skips Page_Load, and then each checked row is
    /// deleted by its DataKeys value.
    /// </summary>
    protected void BtnDel_Click(object sender, EventArgs e)
    {
        CheckRights();
        foreach (GridViewRow row in Grid1.Rows)
        {
            CheckBox cbRows = (CheckBox)row.FindControl("cbRows");
            if (cbRows.Checked)
            {
                int rwid = Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value);
                int result = BusinessObject.Delete_Mst_LeaveApplication(rwid);
                if (result != 0)
                { }
            }
        }
        Binddata1();
    }
    protected void BtnAdd_Click(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Deletes the checked rows the same way but without calling CheckRights, then refills the
    /// grid.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow row in Grid1.Rows)
        {
            CheckBox cbRows = (CheckBox)row.FindControl("cbRows");
            if (cbRows.Checked)
            {
                int rwid = Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value);
                int result = BusinessObject.Delete_Mst_LeaveApplication(rwid);
                if (result != 0)
                { }
            }
        }
        Binddata1();
    }
    protected void BtnShowAll_Click(object sender, EventArgs e)
    {
        Binddata1();
    }
    /// <summary>
    /// Adds a search row under the header: an empty 70 pixel label for column 0, and a 140 by 24
    /// pixel text box for each of columns 1 to 5.
    /// </summary>
    protected void Grid1_DataBound(object sender, EventArgs e)
    {

        // If building or inserting the row throws, for example because HeaderRow is null, the
        // error is swallowed and the grid renders without the search row.
        try
        {
            GridViewRow myrow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);
            for (int k = 0; k < Grid1.Columns.Count; k++)
            {

                TableHeaderCell cell = new TableHeaderCell();
                TextBox txtSearch = new TextBox();
                Label txtSearch1 = new Label();
                if (k == 0)
                {

                    txtSearch1.Attributes["placeholder"] = "";
                    txtSearch1.Width = Unit.Pixel(70);
                    txtSearch1.CssClass = "search_textbox";

                    cell.Controls.Add(txtSearch1);
                    myrow.Controls.Add(cell);
                }
                else if ((k == 1) || (k == 2) || (k == 3) || (k == 4) || (k == 5))
                {
                    txtSearch.Attributes["placeholder"] = "";
                    txtSearch.Width = Unit.Pixel(140);
                    txtSearch.Height = Unit.Pixel(24);
                    txtSearch.CssClass = "search_textbox";

                    cell.Controls.Add(txtSearch);
                    myrow.Controls.Add(cell);
                }

            }
            myrow.EnableViewState = false; // Mono saves this added row's state, which a postback then loads into the data rows
            // Index 1 places the new row directly below the header row.
            Grid1.HeaderRow.Parent.Controls.AddAt(1, myrow);
        }
        catch (Exception ex)
        {


        }

    }
    /// <summary>
    /// Returns the employee to EmployeeProfile.aspx.
    /// </summary>
    protected void Button1_Click1(object sender, EventArgs e)
    {
        Response.Redirect("EmployeeProfile.aspx");

    }
}
