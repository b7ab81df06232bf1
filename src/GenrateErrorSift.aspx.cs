/*
 * Lists employees in the user's permitted branches whose attendance rows for the current calendar
 * month number fewer than 28, and lets the user tick employees to rebuild that month's attendance.
 * On first load, Page_Load turns away sessions without a user id, then runs CheckRights and
 * Binddata in that order. Btnadd_Click deletes and regenerates attendance for each ticked row
 * through AttendanceCalculation, then binds again so the grid shows the new counts.
 * Grid1_DataBound adds a second header row of inputs after every bind.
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
using System.Collections.Generic;

public partial class GenrateErrorSift : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Disables response caching, so going back asks the server again instead of showing a
        // stale list.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (!(IsPostBack))
        {
            this.Title = "Realtime-Branch List";
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }

            // When CheckRights redirects, the response ends and Binddata never fills the grid.
            CheckRights();
            Binddata();

        }
    }

    /// <summary>
    /// Grants access only if 43 appears as a token in the user's comma-separated per column. A
    /// token is tested only when a comma follows it, so "5,43," passes while "5,43" redirects to
    /// welcome.aspx. An empty token, as in "5,,43,", makes Convert.ToInt32 throw. Spaces are
    /// trimmed per character, so "5, 43," still matches. With no matching Mst_user row, nothing is
    /// checked and the page stays open.
    /// </summary>
    private void CheckRights()
    {

        DataTable tblrights = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim() + "");

        if (tblrights.Rows.Count > 0)
        {
            string strrights = "";
            int pageid = 43;
            bool flgrights = false;
            object ch;
            string strper = Convert.ToString(tblrights.Rows[0]["per"]);
            for (int i = 0; i < strper.Length; i = i + 1)
            {
                ch = strper[i];

                if (ch.ToString() == ",")
                {

                    if (pageid == Convert.ToInt32(strrights))
                    {
                        flgrights = true;
                    }
                    strrights = "";
                }
                else
                {
                    strrights = strrights + ch.ToString().Trim();
                }

            } // for loop closed

            if (flgrights == false)
            {

                Response.Redirect("welcome.aspx");
            }

        }


    }

    public void Binddata()
    {
        string Branch_per = Session["Branch_per"].ToString();

        DataTable tbl;

        // Counts rows per employee for the current year and month among rows with len(regindate)
        // under 8, and keeps counts below 28: 27 rows is listed, 28 is not. Only branches among
        // the Item values that dbo.SplitString returns for @per count. ShiftStartDate (style 103,
        // dd/mm/yyyy) is part of the grouping, so an employee with two shift start dates shows
        // twice with split counts.
        string query1 = "Select distinct    t.empid,count(t.empid) as count ,Empcode,EmpName,convert(char(10),shiftstartdate,103) as ShiftStartDate  from tran_attendance  t, mst_employee e where year(dateoffice)="+System.DateTime.Now.Year+"  and month(dateoffice)="+ System.DateTime.Now.Month+" and  e.empid=t.empid  and  len(regindate)<8 and branchid in (select Item from dbo.SplitString(@per, ',')) group by t.empid,Empcode,EmpName,shiftstartdate  HAVING COUNT(t.empid) <28 ";


        tbl = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), query1, new SqlParameter("@per", Branch_per));

       


        Grid1.DataSource = tbl;
        Grid1.EmptyDataText = "No Data Found";
        // Keeping the header when nothing matches gives Grid1_DataBound a header row to insert
        // after.
        Grid1.ShowHeaderWhenEmpty = true;
        Grid1.DataBind();
    }


    protected void Btnadd_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow row in Grid1.Rows)
        {
            CheckBox cbRows = (CheckBox)row.FindControl("cbRows");
            if (cbRows.Checked)
            {
                // The employee id comes from the row's data key, not from a visible cell.
                int empid = Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value);

                try
                {
                   

                    // The month length becomes the last day of the range; a 30-day month gives the
                    // string MM/30/yyyy.
                    int totalDays = DateTime.DaysInMonth(System.DateTime.Now.Year, System.DateTime.Now.Month);

                    // All of the employee's rows for the current month are deleted before the
                    // register and calculation below rebuild them.
                    string query3 = "Delete from  Tran_Attendance WHere empid="+ empid+"  and year(dateoffice)=" + System.DateTime.Now.Year + "  and month(dateoffice)=" + System.DateTime.Now.Month + " ";

                    Database.ExecuteTextDataTable (HttpContext.Current.Session["con"].ToString (),query3);
                    AttendanceCalculation.GenerateDutyRegisterforMonth((double)empid, System.DateTime.Now, System.DateTime.Now, HttpContext.Current.Session["con"].ToString());
                    AttendanceCalculation.CalculateAttendance(empid, System.DateTime.Parse(System.DateTime.Now.ToString("MM/01/yyyy")), System.DateTime.Parse(System.DateTime.Now.ToString("MM/"+totalDays.ToString()+"/yyyy")), HttpContext.Current.Session["con"].ToString());
                }
                catch(Exception e98)
                {
                    // A failure for one employee shows an alert and the loop goes on. The key
                    // includes empid, so each failing employee registers its own script. A failure
                    // after the delete leaves that month without the deleted rows.
                    ClientScript.RegisterStartupScript(this.GetType(), "AttendanceError" + empid, "alert('" + HttpUtility.JavaScriptStringEncode("Attendance recalculation failed for employee " + empid + ": " + e98.Message) + "');", true);
                }
            }
        }
        // Employees that now have 28 or more rows drop off the rebound list.
        Binddata();
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }

    /// <summary>
    /// Inserts a row right below the column headers: a 70-pixel label over column 0 and 140-pixel
    /// search_textbox inputs over columns 1 to 6. Columns past 6 get no cell. Any exception is
    /// swallowed, and the grid then renders without the row.
    /// </summary>
    protected void Grid1_DataBound(object sender, EventArgs e)
    {
        try
        {
            GridViewRow gvr = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);
            for (int i = 0; i < Grid1.Columns.Count; i++)
            {
                //create a Table Cell
                TableHeaderCell cell = new TableHeaderCell();
                TextBox txtb = new TextBox();
                Label txtl = new Label();

                if (i == 0)
                {

                    txtl.Attributes.Add("placeholder", "");
                    txtl.Width = 70;
                    txtl.CssClass = "search_textbox";
                    cell.Controls.Add(txtl);
                    gvr.Controls.Add(cell);

                }
                else if (i == 1 || i == 2 || i == 3 || i == 4 || i == 5 || i == 6)
                {
                    txtb.Attributes.Add("placeholder", "");
                    txtb.Width = 140;
                    txtb.Height = 24;
                    txtb.CssClass = "search_textbox";
                    cell.Controls.Add(txtb);
                    gvr.Controls.Add(cell);

                }

            }

            //add the TableRow to the Head of the GridView.  
            gvr.EnableViewState = false; // Mono saves this added row's state, which a postback then loads into the data rows
            Grid1.HeaderRow.Parent.Controls.AddAt(1, gvr);
        }
        catch (Exception t)
        { }

    }
}
