/*
 * Lists employees in the session's permitted branches who have no attendance rows for the current
 * month, and regenerates attendance for the employees the operator checks. Page_Load sends
 * sessions without a uid to Default.aspx and checks right 43 on every request, but binds the grid
 * only on first load. For each checked employee, Btnadd_Click clears the current month's
 * attendance, builds the duty register, recalculates the month and then rebinds. After each bind,
 * Grid1_DataBound inserts a row of search boxes beneath the header.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class SiftNotGenrate : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            this.Title = "Brightway-Branch List";
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            CheckRights();

            Binddata();

        }
        else
        {
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            CheckRights();
        }

    }

    /// <summary>
    /// This uses the same comma-separated permission scan as the shift list page, but looks for
    /// right 43.
    /// </summary>
    private void CheckRights()
    {


        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Convert.ToInt32(Session["uid"].ToString().Trim()) + "");
        if (dt.Rows.Count > 0)
        {
            string token = "";
            int rightId = 43;
            bool res = false;
            object ch;
            string str = dt.Rows[0]["per"].ToString();
            for (int i = 0; i < str.Length; i++)
            {
                ch = str[i];
                if (ch.ToString() == ",")
                {
                    if (rightId == Convert.ToInt32(token))
                    {
                        res = true;
                    }
                    token = "";

                }
                else
                {
                    token = token + (ch.ToString().Trim());

                }
            }
            if (res == true)
            {
                return;
            }
            else
            {
                Response.Redirect("welcome.aspx");
            }

        }




    }

    public void Binddata()
    {

        // Branch_per is a comma-separated list of branch ids, passed as @per and split by
        // dbo.SplitString. Year and month come from the server clock, so the list covers the
        // server's current month.
        string B = Session["Branch_per"].ToString();
        DataTable dt;
        dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select   distinct    empid,count(empid) as count ,Empcode,EmpName,convert(char(10),shiftstartdate,103) as ShiftStartDate from mst_employee where len(regindate)<8 and " +
                            " empid not in (select distinct  empid from tran_attendance where year(dateoffice)=" + System.DateTime.Now.Year + "   and month(dateoffice)=" + System.DateTime.Now.Month + "  ) and branchid in (select Item from dbo.SplitString(@per, ',')) group by empid,empcode,EmpName,ShiftStartDate ", new SqlParameter("@per", B));
        Grid1.DataSource = dt;
        Grid1.EmptyDataText = "No Data Found";
        // ShowHeaderWhenEmpty keeps a header row when there is no data, so Grid1_DataBound can
        // still find HeaderRow to insert its search row.
        Grid1.ShowHeaderWhenEmpty = true;
        Grid1.DataBind();


    }

    protected void Btnadd_Click(object sender, EventArgs e)
    {

        // Each checked row is handled on its own. A failure is shown to the operator in an alert
        // naming the employee, and a bad employee does not stop the rest.
        foreach (GridViewRow row in Grid1.Rows)
        {

            System.Web.UI.WebControls.CheckBox rdo = (System.Web.UI.WebControls.CheckBox)row.FindControl("cbRows");

            if (rdo.Checked == true)
            {

                int rowID = Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value);

                try
                {
                    // i is the last day of the current month, such as 30 for a 30-day month, and
                    // is used to build the end date MM/30/yyyy.
                    int i = System.DateTime.DaysInMonth(System.DateTime.Now.Year, System.DateTime.Now.Month);

                    // The employee's rows for the current month are deleted first, so the duty
                    // register and calculation below start from an empty month.
                    string strsql =
                       "Delete from  Tran_Attendance WHere empid=" + rowID + "  and year(dateoffice)=" + System.DateTime.Now.Year + "  and month(dateoffice)=" + System.DateTime.Now.Month + " ";
                    Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), strsql);


                    AttendanceCalculation.GenerateDutyRegisterforMonth(rowID, DateTime.Now, DateTime.Now, HttpContext.Current.Session["con"].ToString());
                    // The calculation runs from day 01 to day i of the current month. The dates
                    // are built as text and parsed with the server's culture.
                    AttendanceCalculation.CalculateAttendance(rowID, DateTime.Parse(DateTime.Now.ToString("MM/01/yyyy")), DateTime.Parse(DateTime.Now.ToString("MM/" + i.ToString() + "/yyyy")), HttpContext.Current.Session["con"].ToString());
                }
                catch (Exception ex)
                {
                    // The startup script key includes rowID, so each failed employee registers a
                    // separate alert; one shared key would keep only the first.
                    // JavaScriptStringEncode escapes quotes in the message so the alert's string
                    // literal stays intact.
                    ClientScript.RegisterStartupScript(this.GetType(), "AttendanceError" + rowID, "alert('" + HttpUtility.JavaScriptStringEncode("Attendance generation failed for employee " + rowID + ": " + ex.Message) + "');", true);
                }

            }
        }
        // Employees who now have attendance rows for the month no longer match the query, so they
        // drop out of the rebound grid.
        Binddata();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }


    protected void Grid1_DataBound(object sender, EventArgs e)
    {
        // Any exception here, such as a null HeaderRow, is caught and ignored, so a failed search
        // row does not stop the page.
        try
        {
            // Column 0 gets an empty label and columns 1 to 6 get a 140-pixel search textbox.
            // Columns beyond index 6 get no cell.
            GridViewRow HeaderGridRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);

            for (int i = 0; i < Grid1.Columns.Count; i++)
            {

                TableHeaderCell HeaderCell = new TableHeaderCell();

                TextBox TextBox = new TextBox();

                Label Label = new Label();


                if (i == 0)
                {
                    Label.Attributes["placeholder"] = "";
                    Label.Width = 70;
                    Label.CssClass = "search_textbox";
                    HeaderCell.Controls.Add(Label);

                    HeaderGridRow.Controls.Add(HeaderCell);
                }

                else if ((i == 1) || (i == 2) || (i == 3) || (i == 4) || (i == 5) || (i == 6))
                {
                    TextBox.Attributes["placeholder"] = "";
                    TextBox.Width = 140;
                    TextBox.Height = 24;
                    TextBox.CssClass = "search_textbox";
                    HeaderCell.Controls.Add(TextBox);

                    HeaderGridRow.Controls.Add(HeaderCell);
                }







            }
            HeaderGridRow.EnableViewState = false; // Mono saves this added row's state, which a postback then loads into the data rows
            // AddAt(1) inserts the row directly after the real header inside the table that holds
            // the grid's rows.
            Grid1.HeaderRow.Parent.Controls.AddAt(1, HeaderGridRow);
        }
        catch (Exception ex)
        {

        }
    }
}
