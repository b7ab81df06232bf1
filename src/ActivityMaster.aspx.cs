/*
 * Edits one row of the ActivityList table, which the RowId query value selects; a RowId of 0 means
 * a new row. On first load the page sends visitors with no "uid" session value to Default.aspx.
 * Otherwise it fills the two text boxes from the matching row. The save handler then inserts or
 * updates that row through the connection string held in the "con" session value. A failed
 * statement shows a browser alert and keeps the user on the form, while save and cancel both go
 * back to ActivityList.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class ActivityMaster : System.Web.UI.Page
{
    /// <summary>
    /// Data loads only on the first request, so text the user typed is not overwritten on postback.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            // RowId is converted to an int before it is joined into the SQL, so a missing or
            // non-numeric value throws here and never reaches the query. A RowId that matches no
            // row leaves both boxes empty.
            DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from ActivityList Where ActivityID=" + Convert.ToInt32(Request.QueryString["RowId"].ToString()));
            if (dt.Rows.Count > 0)
            {
                txtdept.Text = dt.Rows[0]["ActivityName"].ToString();
                txtdeptdesc.Text = dt.Rows[0]["ActivityAddress"].ToString();
            }
        }
    }
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        int saveResult = 0;
        // This is the same RowId that Page_Load read. A value of 0 takes the insert branch, and
        // any other value updates the row with that ActivityID.
        int rowid = Convert.ToInt32(Request.QueryString["RowId"].ToString());
        string strMessage = "";
        if (rowid == 0)
        {
            try
            {

                // Each value is trimmed and every single quote is doubled, so it stays inside its
                // SQL string literal; for example O'Neil is sent as O''Neil.
                Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Insert into  ActivityList(ActivityName,ActivityAddress) Values('" + this.txtdept.Text.Trim().Replace("'", "''") + "','" + this.txtdeptdesc.Text.Trim().Replace("'", "''") + "')");
            }
            catch (Exception)
            {
                // Any exception from the insert shows this alert, puts focus back on the name box
                // and returns before the redirect.
                strMessage = "<script> alert('Message: Please check your input')</script>";
                this.Page.RegisterStartupScript("vv", strMessage);
                txtdept.Focus();
                return;
            }
        }
        else
        {
            try
            {

                Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Update ActivityList Set ActivityName='" + this.txtdept.Text.Trim().Replace("'", "''") + "' , ActivityAddress='" + this.txtdeptdesc.Text.Trim().Replace("'", "''") + "' Where ActivityID=" + rowid + "");
            }
            catch (Exception)
            {
                strMessage = "<script> alert('Message: Please check your input')</script>";
                this.Page.RegisterStartupScript("vv", strMessage);
                txtdept.Focus();
                return;
            }
        }
        if (saveResult == 1)
        {
            string strMessagecolor1 = "<script> alert('Message: This Record Alaready Exist')</script>";
            this.Page.RegisterStartupScript("vv", strMessagecolor1);
            txtdept.Focus();
            return;
        }
        if (saveResult == 9)
        {
            string strMessagecolor = "<script> alert('Message: Error In Executing Query')</script>";
            this.Page.RegisterStartupScript("vv", strMessagecolor);
            txtdept.Focus();
            return;
        }
        // After a save that did not throw, the page registers the success alert and sends the
        // browser to the list page.
        string strMessage1 = "<script> alert('Message: Your Record Successfully Saved')</script>";
        this.Page.RegisterStartupScript("vv", strMessage1);
        Response.Redirect("ActivityList.aspx");
    }
    /// <summary>
    /// Goes back to the list without saving anything.
    /// </summary>
    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("ActivityList.aspx");
    }
}
