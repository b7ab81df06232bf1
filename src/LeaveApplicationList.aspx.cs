/*
 * Lists leave applications for the branches the signed-in user may see, in a paged grid whose
 * checked rows can be deleted. On the first request Page_Load sets labels from a per-language XML
 * file, sends visitors without a session to Default.aspx, then runs CheckRights and Binddata. The
 * rights check, the queries and the delete handlers all read the connection string and user id
 * from session state, so both must be set before any handler runs. Every bind fires
 * Grid1_DataBound, which inserts a second header row of search boxes under the column titles.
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
using System.Xml.Linq;
using System.Data.SqlClient;
using TelreVo;

public partial class LeaveApplicationList : System.Web.UI.Page
{
    /// <summary>
    /// Static, so one value is shared by every request and every user of this page.
    /// </summary>
    public static int parentid;
    /// <summary>
    /// Redirects to welcome.aspx unless right number 29 appears in the comma-separated "per" column
    /// of the user's Mst_user row. A number is compared only when a comma follows it, so "3,29,"
    /// grants the right while "3,29" does not, because the final "29" is never tested.
    /// </summary>
    private void CheckRights()
    {
        try
        {

            DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Convert.ToInt32(Session["uid"].ToString().Trim()));
            if (dt.Rows.Count > 0)
            {
                string temp = "";
                int value = 29;
                bool allowed = false;
                char ch;
                string rights = dt.Rows[0]["per"].ToString();
                // Each number is built character by character in temp, with whitespace dropped,
                // and is tested when its closing comma arrives.
                for (int i = 0; i < rights.Length; i++)
                {
                    ch = rights[i];
                    if (ch.ToString() == ",")
                    {
                        // An empty token, as in "3,,29,", makes Convert.ToInt32 throw, and the
                        // general catch turns that into a redirect.
                        if (value == Convert.ToInt32(temp))
                            allowed = true;
                        temp = "";
                    }
                    else
                    {
                        temp = temp + ch.ToString().Trim();
                    }
                }
                if (!allowed)
                    Response.Redirect("welcome.aspx");
            }
            else
                Response.Redirect("welcome.aspx");

        }
        catch (System.Threading.ThreadAbortException)
        {
            // Response.Redirect ends the request by throwing ThreadAbortException. Rethrowing it
            // here keeps the general catch below from treating a redirect that already happened as
            // a failure.
            throw;
        }
        catch (Exception ex)
        {
            // Any other failure, such as a missing session value or a non-numeric right, also
            // denies access.
            Response.Redirect("welcome.aspx");
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Stops the browser from caching the list, so it is fetched again instead of being shown
        // from cache.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            if (Database.menutype == "H")
            {
                Leaveapplication.Attributes.Add("class", "container-fluid");
            }
            else
            {
                Leaveapplication.Attributes.Add("class", "container");
            }

            if (Session["language"] != null)
            {
                string LANG = Session["language"].ToString().Trim();
                // The session language names an XML file under App_Data, for example "English"
                // reads ~/App_Data/English.xml. The first row of its LeaveApplicationList table
                // supplies the caption and the button texts.
                System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(Server.MapPath("~/App_Data/" + LANG + ".xml"));
                // With no resolver, the reader does not fetch external entities or DTDs that the
                // file references.
                reader.XmlResolver = null;

                DataSet ds = new DataSet();
            ds.ReadXml(reader);
            reader.Close();
            if (ds.Tables.Count != 0)
            {
                    lblLeaveApplicationList.Text = ds.Tables["LeaveApplicationList"].Rows[0]["lblLeaveApplicationList"].ToString();
                    Btnadd.Text = ds.Tables["LeaveApplicationList"].Rows[0]["cmddel"].ToString();
                    Button1.Text = ds.Tables["LeaveApplicationList"].Rows[0]["cmdclose"].ToString();
            }
            }

            Title = "Realtime-Leave Application List";
            // This check runs after the language block, so a request without a session still reads
            // the language file before it is redirected.
            if (Session["uid"] == null) //no session  
            {
                Response.Redirect("Default.aspx");
                return;
            }
            else
            {
                // A redirect inside CheckRights aborts the request, so Binddata is reached only
                // when right 29 is found.
                CheckRights();
                Binddata();
            }
        }
    }
    protected void Grid1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The grid keeps no data source between postbacks, so the new page index is set first and
        // then the query runs again.
        Grid1.PageIndex = e.NewPageIndex;
        Binddata();
    }
    /// <summary>
    /// Loads leave applications of employees whose branch is in the user's Branch_per list, latest
    /// start date first. If the user row is missing, the grid is not bound at all.
    /// </summary>
    public void Binddata()
    {
        DataTable dt1 =
        Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(),
        "Select * from  Mst_user Where  User_Id=" + Convert.ToInt32(Session["uid"].ToString().Trim()));
        if (dt1.Rows.Count > 0)
        {
            string a = dt1.Rows[0]["Branch_per"].ToString();
            // Drops one trailing comma so that the split below yields no empty entry.
            if (a.Length > 0 && a[(a.Length - 1)].ToString() == ",")
            {
                a = a.Remove(a.Length - 1);
            }
            // Each entry is parsed as an integer and joined again, so "2, 5," becomes "2,5" and
            // the filter reads in (2,5), while a non-numeric entry throws FormatException. An
            // empty list becomes NULL, and in (NULL) matches no rows, which leads to the
            // empty-grid branch.
            a = a.Trim().Length == 0 ? "NULL" : string.Join(",", a.Split(',').Select(p => Convert.ToInt32(p.Trim()).ToString()));

            // Both leave dates are formatted with SQL Server style 103 (dd/mm/yyyy) for display,
            // and the raw Fromdate is kept for ordering.
            DataTable dt =
              Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(),
        "select Rwid,e.EmpName,l.Fromdate,convert(char(10),l.todate,103) as LeavetoDate,convert(char(10),l.Fromdate,103) as LeaveFromDate " +
        ",l.ApprovedStatus,    (select Dept_name " +
        " from  Mst_Department where Mst_Department.deptid=e.deptid)as Dept_name,    l.Todate,l.Reason,c.LTypeName,l.Dur1,l.Dur2,l.Dur3,l.Dur4" +
        ",l.ApprovedStatus,l.ApprovedBy   from  Mst_LeaveApplication l,mst_Employee e ," +
        "Mst_LeaveType c where l.Empid=e.empid  and c.LeaveTypeiD=l.leaveid      And e.Branchid in (" + a + ") order BY Fromdate     Desc ");
            if (dt.Rows.Count > 0)
            {
                Grid1.DataSource = dt;
                Grid1.DataBind();
                return;
            }
            // Binding null clears rows from an earlier bind, for example after a delete has
            // emptied the list.
            dt = null;
            Grid1.DataSource = dt;
            Grid1.DataBind();
            Grid1.EmptyDataText = "There is no record";
        }
    }
    /// <summary>
    /// Rebinding path for Button1_Click when isEmp is set: only applications with ApprovedBy 1 from
    /// the department in Session["DeptID"]. Convert.ToInt32 turns a missing DeptID into 0.
    /// </summary>
    public void Binddata1()
    {

        DataTable dt =
        Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(),
        "select Rwid,e.EmpName,l.Fromdate,convert(char(10),l.ApplicationDate,103) as ApplicationDate " +
        ",l.ApprovedStatus,    (select Dept_name " +
        " from  Mst_Department where Mst_Department.deptid=e.deptid) as Dept_name,    l.Todate,l.Reason,c.LTypeName,l.Dur1,l.Dur2,l.Dur3,l.Dur4" +
        ",l.ApprovedStatus,l.ApprovedBy   from  Mst_LeaveApplication l,mst_Employee e ," +
        "Mst_LeaveType c where l.Empid=e.empid  and c.LeaveTypeiD=l.leaveid and  l.ApprovedBy=1  And e.deptid="+Convert.ToInt32(Session["DeptID"])+" order BY Fromdate     Desc ");
        if (dt.Rows.Count > 0)
        {
            Grid1.DataSource = dt;
            Grid1.DataBind();
            return;
        }
        dt = null;
        Grid1.DataSource = dt;
        Grid1.DataBind();
        Grid1.EmptyDataText = "There is no record";
        
    }
    /// <summary>
    /// Deletes each checked row by its DataKeys value and then rebinds. Rights are checked again
    /// because a postback skips the check in Page_Load.
    /// </summary>
    protected void BtnDel_Click(object sender, EventArgs e)
    {
        CheckRights();
        foreach (GridViewRow row in Grid1.Rows)
        {
            // Every data row must hold a CheckBox with id cbRows. Otherwise FindControl returns
            // null and reading Checked throws.
            CheckBox cbRows = (CheckBox)row.FindControl("cbRows");
            if (cbRows.Checked)
            {
                int rwid = Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value);
                int result = BusinessObject.Delete_Mst_LeaveApplication(rwid);
                if (result != 0)
                { }
            }
        }
        Binddata();
    }
    protected void BtnAdd_Click(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Does the same deletion as BtnDel_Click, but isEmp decides both steps around it: when it is
    /// set, rights are not checked and the list is rebuilt with Binddata1 instead of Binddata.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        bool isEmp = Session["uid"] == "emp";
        if (!isEmp)
        {
            CheckRights();
        }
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
        if (isEmp)
        {
            Binddata1();
        }

        else
        {
            Binddata();
        }
    }
    protected void BtnShowAll_Click(object sender, EventArgs e)
    {
        Binddata();
    }
    /// <summary>
    /// Builds the search row. Column 0 gets an empty label as a spacer, columns 1 to 5 each get a
    /// 140 by 24 pixel text box, and later columns get no cell, so with more than six columns the
    /// row is shorter than the header.
    /// </summary>
    protected void Grid1_DataBound(object sender, EventArgs e)
    {

        // Any exception, for example when HeaderRow is null because nothing was bound, is
        // swallowed, and the grid renders without the search row.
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
                    txtSearch1.Width = Unit.Pixel(30);
                    txtSearch1.CssClass = "search_textbox";

                    cell.Controls.Add(txtSearch1);
                    myrow.Controls.Add(cell);
                }
                else if ((k == 1)||(k==2)||(k==3)||(k==4)||(k==5))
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
            // Index 1 of the header row's parent puts the new row directly below the column
            // titles.
            Grid1.HeaderRow.Parent.Controls.AddAt(1, myrow);
        }
        catch (Exception ex)
        {


        }

    }
    /// <summary>
    /// Returns the user to Welcome.aspx.
    /// </summary>
    protected void Button1_Click1(object sender, EventArgs e)
    {
        Response.Redirect("Welcome.aspx");

    }
    protected void Button1_Click2(object sender, EventArgs e)
    {
        Response.Redirect("Welcome.aspx");

    }
}
