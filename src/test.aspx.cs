/*
 * Clicking the button reads all branch ids from Mst_Branch using the session's "con" value and
 * writes them to the response as one comma-separated string.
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
using System.Linq;


public partial class test : System.Web.UI.Page
{
 
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string branchIds = "";
        // Throws if the session lacks a "con" entry.
        DataTable dtBranch = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select branchid from Mst_Branch");
        for (int j = 0; j <= dtBranch.Rows.Count - 1; j++)
        {
             // Each id gets a trailing comma, so ids 1 and 2 give "1,2,"; no rows give an empty
             // string.
             branchIds =branchIds+ dtBranch.Rows[j]["branchid"].ToString() + ",";
        }
        Response.Write(branchIds);
    }
}
