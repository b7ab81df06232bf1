/*
 * Sends employee names to an access device chosen by the "srno" query value. That value is matched
 * as a machine IP: bindData lists the employees of that machine's branch in Grid1, and
 * Grid1_DataBound adds a row of search boxes under the header. The send button turns each checked
 * row into a one-record "setusername" JSON command and passes it to WebSocketLoader for that IP.
 * After sending, the grid is bound again and a script alert is registered.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DoNetTool;
using System.Data;
using System.Data.SqlClient;
using SuperWebSocket;


public partial class uploadUserName_52 : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {
            bindData();


        }
    }
    /// <summary>
    /// Lists the employees whose branch is the branch of the first mst_machineType1 row with this
    /// IP. Quotes in the IP are doubled so the value stays inside its SQL literal. The pwd column
    /// is shown under the name DateofJoin.
    /// </summary>
    private void bindData()
    {
        string deviceip = Request.QueryString["srno"].ToString();

        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "SELECT [EmpId],[EmpName],[Cardno],[EmpCode],[Dept_Name],[Desig_Name],pwd  as [DateofJoin],d.Branch_Name as Branch  FROM dbo.mst_employee a,dbo.[mst_DEpartment] b, dbo.[mst_designation] c,dbo.mst_branch d    where a.[DeptId]=b.[DeptId] and a.branchId=d.branchId and a.DesigId=c.DesigId   and d.Branchid in(select top 1 BranchID from mst_machineType1  Where Machineip='" + deviceip.Replace("'", "''") + "') Order by cardno,Branch_NAme");
        Grid1.DataSource = dt;
        Grid1.DataBind();
        Grid1.EmptyDataText = "No Data Found";
        // Copies the session connection string into Database.tempconstr each time the grid is
        // bound.
        Database.tempconstr = HttpContext.Current.Session["con"].ToString();
    }
    /// <summary>
    /// Sets every row's cbRows box to the header CheckBox1 state, so one click selects or clears
    /// all rows.
    /// </summary>
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {
        foreach (GridViewRow row in Grid1.Rows)
        {

            CheckBox CheckedBox = (CheckBox)row.FindControl("cbRows");

            if (CheckBox1.Checked)
            {
                CheckedBox.Checked = true;
            }
            else
            {
                CheckedBox.Checked = false;
            }
        }
    }
    protected void btnsetusername_Click(object sender, EventArgs e)
    {
        string tcpcmd="";
        string userinfo="";
        int count=0;
        foreach (GridViewRow row in Grid1.Rows)
        {
            tcpcmd = "";
            userinfo = "";
            CheckBox CheckedBox = (CheckBox)row.FindControl("cbRows");

            if (CheckedBox.Checked)
            {
                // The grid's data key is the employee id, which is used for the mst_employee
                // lookup.
                int srno = Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value);



                //work For CardNo 
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select cardno,empname  from mst_employee  where empid=" + srno + "   ");
                if (dt.Rows.Count > 0)
                {
                    // int.Parse on cardno throws when the card number is not numeric, and that
                    // stops the loop for the remaining rows. For example, card 105 and name Ann
                    // give
                    // {"cmd":"setusername","count":1,"record":[{"enrollid":105,"name":"Ann"}]}.
                    userinfo = userinfo + "{\"enrollid\":" + int.Parse(dt.Rows[0]["cardno"].ToString()) + ",\"name\":\"" + LogHelper.gb2312_utf8(dt.Rows[0]["empname"].ToString()) + "\"}";
                    count = 1;
                    tcpcmd="{\"cmd\":\"setusername\",\"count\":"+count+",\"record\":["+userinfo+"]}";
                    string deviceip = Request.QueryString["srno"].ToString();
                    
                    WebSocketLoader.setusername(deviceip,"","",tcpcmd);
                    // Each checked employee becomes its own command, with a 200 ms pause before
                    // the next one is sent.
                    System.Threading.Thread.Sleep(200);
                }

            }

        }
        // Rebinding reloads the rows, so the boxes start unchecked again. The alert below is
        // registered even when no row was checked.
        bindData();

        String cstext2 = "<script> alert('Message:Employee Name Transfer in Device')</script>";
        this.Page.RegisterStartupScript("vv", cstext2);


    }
    /// <summary>
    /// Builds one header cell holding a search TextBox for each grid column.
    /// </summary>
    protected void Grid1_DataBound(object sender, EventArgs e)
    {
        try
        {
            GridViewRow filterRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);

            for (int i = 0; i < Grid1.Columns.Count; i++)
            {

                TableHeaderCell headerCell = new TableHeaderCell();
                TextBox txtSearch = new TextBox();

                Label lblspace = new Label();
                txtSearch.Attributes["placeholder"] = "";
                txtSearch.Width = 140;
                txtSearch.Height = 24;
                txtSearch.CssClass = "search_textbox";

                headerCell.Controls.Add(txtSearch);
                filterRow.Controls.Add(headerCell);
            }
            filterRow.EnableViewState = false; // Mono saves this added row's state, which a postback then loads into the data rows
            // Puts the search row at index 1 of the header's parent, which places it directly
            // below the header row. If HeaderRow is null or the insert fails, the empty catch
            // leaves the grid without a search row.
            Grid1.HeaderRow.Parent.Controls.AddAt(1, filterRow);
        }
        catch (Exception ex)
        {

        }

    }
    protected void Button1_Click(object sender, EventArgs e)
    {

        string deviceip = Request.QueryString["srno"].ToString();
        Response.Redirect("UserManager_52.aspx?srno="+deviceip);

    }
}
