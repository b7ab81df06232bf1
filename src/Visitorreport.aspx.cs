/*
 * Builds a visitor report from Visitorinfo, filtered by in-time date range, contact number,
 * company text and multi-select branch, department, designation and employee lists, and can
 * download it as CSV. On the first request Page_Load fills the four lists, limited to the
 * session's Branch_per branches, and refreshes the department and designation names stored on each
 * visitor row. Changing the branch, department or designation ticks narrows the employee list
 * through bindemployee. Submit binds the filtered rows to Grid1, and csvexport reruns Submit
 * before writing that grid out as a file.
 */
using System;
using System.Data;
using System.Configuration;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class VisitorReport : System.Web.UI.Page
{
    protected Label lblMonthlyReport;
    protected TextBox txtfromdate;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender1;
    protected TextBox txttodate;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender2;
    protected Button Submit1;
    protected Button Button2;
    protected TextBox txtcompanyname;
    protected TextBox txtContactNumber;
    protected Saplin.Controls.DropDownCheckBoxes cbobranch;
    protected Saplin.Controls.DropDownCheckBoxes cbodepartment;
    protected Saplin.Controls.DropDownCheckBoxes cbodesignation;
    protected Saplin.Controls.DropDownCheckBoxes cboemployee;
    protected GridView Grid1;
    protected HtmlGenericControl monthly12;

    protected void Page_Load(object sender, EventArgs e)
    {
        Database._WF_APPLICATION1 = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
        Database._WF_APPLICATION = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
        if (!IsPostBack)
        {
            // An empty permission string is replaced by "0" so the IN lists below never become
            // IN(); branch ids "3,7" give IN(3,7).
            string sBranch = "";
            if (Session["Branch_per"] != null)
            {
                sBranch = Session["Branch_per"].ToString();
                if (sBranch.Length == 0)
                {
                    sBranch = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
            }
            DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select  branchid,branch_name   from  mst_Branch where   BranchId in(" + sBranch + ") order by branch_name");
            cbobranch.DataSource = dt;
            // Text and value fields are taken by column position, so each source must return the
            // id first and the display name second; the department query uses Select * and relies
            // on the table's column order.
            cbobranch.DataTextField = dt.Columns[1].ToString();
            cbobranch.DataValueField = dt.Columns[0].ToString();
            cbobranch.DataBind();

            // Only departments with at least one employee in a permitted branch are listed.
            dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_Department  where Deptid in(Select Distinct DeptID  from dbo.mst_employee Where  BranchId in(" + sBranch + ")) order by dept_name");
            cbodepartment.DataSource = dt;
            cbodepartment.DataTextField = dt.Columns[1].ToString();
            cbodepartment.DataValueField = dt.Columns[0].ToString();
            cbodepartment.DataBind();

            dt = TelreVo.BusinessObject.SelectMst_DesignationList();
            cbodesignation.DataSource = dt;
            cbodesignation.DataValueField = dt.Columns[0].ToString();
            cbodesignation.DataTextField = dt.Columns[1].ToString();
            cbodesignation.DataBind();

            dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select  empid,empname+'/'+empcode as empname from  mst_employee   where   BranchId in(" + sBranch + ") order by Empname ");
            cboemployee.DataSource = dt;
            cboemployee.DataTextField = dt.Columns[1].ToString();
            cboemployee.DataValueField = dt.Columns[0].ToString();
            cboemployee.DataBind();

            // Copies the current department and designation names onto each Visitorinfo row by id;
            // the report reads Dept_Names from there. Any failure is swallowed so the page still
            // loads.
            try
            {
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Update   Visitorinfo  set       Dept_Names = dept.Dept_Name  from Visitorinfo emp  INNER JOIN  Mst_department dept on emp.deptid=dept.deptid ");

                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Update   Visitorinfo  set       desig_names = dept.desig_name  from Visitorinfo emp  INNER JOIN  Mst_designation dept on emp.desigid=dept.desigid  ");
            }
            catch (Exception)
            {
            }

        }
    }

    /// <summary>
    /// Rebuilds the employee list from the ticked filters within the session's branch permission.
    /// Ticked values are joined with commas and the trailing comma removed, so branches 3 and 7
    /// give "3,7," then " and Branchid in( 3,7) ". A list with nothing ticked adds no condition,
    /// and rebinding drops earlier employee ticks.
    /// </summary>
    private void bindemployee()
    {
        string scta_id = "";
        string scat_id = "";
        string sibc_id = "";
        foreach (ListItem gvRow in cbobranch.Items)
        {
            if (gvRow.Selected)
            {
                string value = gvRow.Value.ToString();
                scta_id = scta_id + gvRow.Value + ",";
            }
        }

        if (scta_id.Length > 0)
        {
            scta_id = scta_id.Remove(scta_id.Length - 1);
            scta_id = "  and Branchid in( " + scta_id + ") ";
        }

        foreach (ListItem gvRow in cbodepartment.Items)
        {
            if (gvRow.Selected)
            {
                string value = gvRow.Value.ToString();
                scat_id = scat_id + gvRow.Value + ",";
            }
        }

        if (scat_id.Length > 0)
        {
            scat_id = scat_id.Remove(scat_id.Length - 1);
            scat_id = "  and deptid in( " + scat_id + ") ";
        }

        foreach (ListItem gvRow in cbodesignation.Items)
        {
            if (gvRow.Selected)
            {
                string value = gvRow.Value.ToString();
                sibc_id = sibc_id + gvRow.Value + ",";
            }
        }
        if (sibc_id.Length > 0)
        {
            sibc_id = sibc_id.Remove(sibc_id.Length - 1);
            sibc_id = "  and Desigid in( " + sibc_id + ") ";

        }

        {
            // Both the Branch_per IN and the ticked-branch IN apply, so only permitted branches
            // that are also ticked remain.
            string mmoption = scta_id + "  " + scat_id + " " + sibc_id + " ";
            string sBranch = "";
            if (Session["Branch_per"] != null)
            {
                sBranch = Session["Branch_per"].ToString();
                if (sBranch.Length == 0)
                {
                    sBranch = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
            }
            DataTable dtusercode = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select  empid,empname+'/'+empcode as empname from  mst_employee   where   BranchId in(" + sBranch + ")  " + mmoption + " order by Empname ");
            cboemployee.DataSource = dtusercode;
            cboemployee.DataTextField = dtusercode.Columns[1].ToString();
            cboemployee.DataValueField = dtusercode.Columns[0].ToString();
            cboemployee.DataBind();
        }
    }

    /// <summary>
    /// Combines the date range, both text filters and all four lists into one Visitorinfo query and
    /// binds the result. Any failure, including a malformed date, clears the grid and shows a retry
    /// message.
    /// </summary>
    protected void Submit(object sender, EventArgs e)
    {
        try
        {
            Database._WF_APPLICATION1 = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            Database._WF_APPLICATION = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            string condition = "";
            string condition1 = "";
            string perfdate = "";
            string pertdate = "";

            if (txtContactNumber.Text.Trim().Length > 0)
            {
                // Matches the number anywhere in ContactNumber; single quotes are doubled so the
                // text stays inside the SQL string literal.
                condition = " And   ContactNumber like '%" + txtContactNumber.Text.Trim().Replace("'", "''") + "%' ";
            }

            if (txtcompanyname.Text.Trim().Length > 0)
            {
                condition1 = " And   VisitorCompany like '%" + txtcompanyname.Text.Trim().Replace("'", "''") + "%' ";
            }

            // The date is read by position as dd/MM/yyyy: characters 0-1, 3-4 and 6-9 become day,
            // month and year in an eight-digit yyyyMMdd string. Text shorter than ten characters
            // makes Substring throw, which lands in the catch.
            perfdate = (txtfromdate.Text.Substring(6, 4) + txtfromdate.Text.Substring(3, 2) + txtfromdate.Text.Substring(0, 2)).Replace("'", "''");
            pertdate = (txttodate.Text.Substring(6, 4) + txttodate.Text.Substring(3, 2) + txttodate.Text.Substring(0, 2)).Replace("'", "''");

            string scta_id = "";
            string scat_id = "";
            string sibc_id = "";
            string scrhd_id1 = "";

            foreach (ListItem gvRow in cbobranch.Items)
            {
                if (gvRow.Selected)
                {
                    string value = gvRow.Value.ToString();
                    scta_id = scta_id + gvRow.Value + ",";
                }
            }

            if (scta_id.Length > 0)
            {
                scta_id = scta_id.Remove(scta_id.Length - 1);
                scta_id = "  and Branchid in( " + scta_id + ") ";
            }

            foreach (ListItem gvRow in cbodepartment.Items)
            {
                if (gvRow.Selected)
                {
                    string value = gvRow.Value.ToString();
                    scat_id = scat_id + gvRow.Value + ",";
                }
            }

            if (scat_id.Length > 0)
            {
                scat_id = scat_id.Remove(scat_id.Length - 1);
                scat_id = "  and deptid in( " + scat_id + ") ";
            }

            foreach (ListItem gvRow in cbodesignation.Items)
            {
                if (gvRow.Selected)
                {
                    string value = gvRow.Value.ToString();
                    sibc_id = sibc_id + gvRow.Value + ",";
                }
            }
            if (sibc_id.Length > 0)
            {
                sibc_id = sibc_id.Remove(sibc_id.Length - 1);
                sibc_id = "  and Desigid in( " + sibc_id + ") ";
            }

            foreach (ListItem gvRow in cboemployee.Items)
            {
                if (gvRow.Selected)
                {
                    string value = gvRow.Value.ToString();
                    scrhd_id1 = scrhd_id1 + gvRow.Value + ",";
                }
            }
            if (scrhd_id1.Length > 0)
            {
                scrhd_id1 = scrhd_id1.Remove(scrhd_id1.Length - 1);
                scrhd_id1 = "  and tomeetid in( " + scrhd_id1 + ") ";

            }
            string name;

            // The database name from the session's connection string picks the image folder, so
            // the id column becomes a URL such as ~/VisitorImage/<database>/42.Jpg.
            System.Data.SqlClient.SqlConnectionStringBuilder builder = new System.Data.SqlClient.SqlConnectionStringBuilder(HttpContext.Current.Session["con"].ToString());
            string databaseName = builder.InitialCatalog; // Extracts the database name from the connection string
            string filePath = "~/VisitorImage/" + databaseName;

            name = HttpContext.Current.Session["con"].ToString();
          

            // Style 112 renders InTime as yyyyMMdd text, so BETWEEN on strings matches whole days
            // and includes both end dates. Rows are sorted by numeric id, highest first.
            DataTable dtt = Database.ExecuteTextDataTable(name, "select '" + filePath +"/'+cast(id as Nvarchar(10))+'.Jpg' as id , visitorname, ContactNumber,VisitorCompany,visitper,Dept_Names,ToMeet,CONVERT(VARCHAR(26), InTime, 109) as InTime,CONVERT(VARCHAR(26), Outtime, 109) as Outtime  from  Visitorinfo where   convert(char(10),intime,112) between '" + perfdate + "'  and  '" + pertdate + "'  "
           + condition + condition1 + "  " + scta_id + " " + scat_id + " " + sibc_id + " " + scrhd_id1 + "  order by cast( id as int) desc  ");
            Grid1.DataSource = dtt;
            Grid1.DataBind();
            Grid1.ShowHeader = true;
            Grid1.EmptyDataText = "No Data Found";
        }
        catch (Exception)
        {
            // Clearing the source before binding leaves only this message in the grid.
            Grid1.DataSource = null;
            Grid1.EmptyDataText = "Unable to load report. Please check the dates and try again.";
            Grid1.DataBind();
        }
    }

    /// <summary>
    /// Reruns the query so the grid holds the current filters' rows in this request; if the query
    /// fails, the file holds only the header line.
    /// </summary>
    protected void csvexport(object sender, EventArgs e)
    {
        Submit(sender, e);
        ExportGridToCSV();
    }

    private void ExportGridToCSV()
    {
        // Clearing and later ending the response replaces the page HTML with the CSV, and the
        // attachment header makes the browser save it as Report.csv.
        Response.Clear();
        Response.Buffer = true;
        Response.AddHeader("content-disposition", "attachment;filename=Report.csv");
        Response.Charset = "";
        Response.ContentType = "application/text";

        // Turning paging off and rebinding the source set by Submit puts every row into
        // Grid1.Rows, not just the current page.
        Grid1.AllowPaging = false;
        Grid1.DataBind();

        StringBuilder sb = new StringBuilder();
        // Headers are written unquoted, and every header and cell is followed by a comma, so each
        // line ends with a trailing comma before CRLF.
        for (int k = 0; k < Grid1.Columns.Count; k++)
        {
            //add separator
            sb.Append(Grid1.Columns[k].HeaderText + ',');
        }
        //append new line
        sb.Append("\r\n");
        for (int i = 0; i < Grid1.Rows.Count; i++)
        {
            for (int k = 0; k < Grid1.Columns.Count; k++)
            {
                //add separator
                sb.Append(CsvField(Grid1.Rows[i].Cells[k].Text) + ',');
            }
            //append new line
            sb.Append("\r\n");
        }


        Response.Output.Write(sb.ToString());
        Response.Flush();
        Response.End();
    }

    /// <summary>
    /// Decodes the HTML-encoded cell text and quotes it only when it holds a comma, quote or line
    /// break, doubling inner quotes: Acme, "North" becomes "Acme, ""North""". Null yields an empty
    /// field.
    /// </summary>
    private static string CsvField(string text)
    {
        string value = HttpUtility.HtmlDecode(text ?? "");
        if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
        {
            return value;
        }
        return "\"" + value.Replace("\"", "\"\"") + "\"";
    }

    /// <summary>
    /// Branch, department and designation changes each narrow the employee list; the employee
    /// list's own handler does nothing.
    /// </summary>
    protected void cbobranch_SelectedIndexChanged(object sender, EventArgs e)
    {
        bindemployee();
    }
    protected void cbodesignation_SelectedIndexChanged(object sender, EventArgs e)
    {
        bindemployee();
    }

    protected void cboemployee_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void cbodepartment_SelectedIndexChanged(object sender, EventArgs e)
    {
        bindemployee();
    }
}
