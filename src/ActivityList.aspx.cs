/*
 * Lists activity records in a grid for a signed-in user whose permission list grants page id 4,
 * and lets them add or delete activities. On first load the page redirects anonymous visitors,
 * tries to create the ActivityList table, binds the grid, then checks rights. Add goes to the
 * editor with RowId 0; delete removes each checked row by its grid data key and rebinds. Every
 * query uses the connection string kept in Session["con"].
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


public partial class ActivityList : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            // Redirect User to Login Page if Session variable is null.

            if (Session["uid"] == null)
            {
                // Redirect ends the request here, so the table setup, grid binding and rights
                // check below never run for an anonymous visitor.
                Response.Redirect("Default.aspx");
                return;
            }
            // Runs on every first visit; once the table exists SQL Server raises an error, and the
            // empty catch absorbs it so the page still loads.
            try
            {
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "CREATE TABLE [dbo].[ActivityList]" +
                                                                                        "([ActivityID] [int] IDENTITY(1,1) NOT NULL," +
                                                                                        "[ActivityName] [varchar](120) NULL," +
                                                                                        "[ActivityAddress] [varchar](300) NULL" +
                                                                                    ") ON [PRIMARY]");

            }
            catch (Exception ex)
            {
            }
            Binddata();
            // Runs after binding, so a user without the right is redirected to welcome.aspx before
            // the bound grid is sent.
            CheckRights();
        }
    }

    private void CheckRights()
    {
        string per = "";
        string ss = "";
        bool IsRight = false;
        int CurrId = 4;
        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
        if (dt.Rows.Count > 0)
        {
            per = dt.Rows[0]["per"].ToString();
            // Tokens are built character by character and compared only when a comma follows them,
            // so "2,4," grants id 4 but a trailing "2,4" without a final comma does not. Two
            // commas in a row leave an empty token, and Convert.ToInt32 throws on it.
            for (int i = 0; i < per.Length; i++)
            {
                char ch = per[i];

                if (ch.ToString() == ",")
                {
                    if (CurrId == Convert.ToInt32(ss))
                    {
                        IsRight = true;
                    }
                    ss = "";
                }
                else
                {
                    ss = ss + ch.ToString().Trim();
                }
            }
            // When no Mst_user row matches the user, this check is skipped and the page stays
            // open.
            if (IsRight == false)
            {

                Response.Redirect("welcome.aspx");
            }
        }
    }

    public void Binddata()
    {

        DataTable dtb = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select  * from  ActivityList");
        if (dtb.Rows.Count > 0)
        {
            Grid1.DataSource = dtb;
            Grid1.DataBind();
        }
        else
        {
            // With no rows the grid is bound to null so it renders with no data rows.
            dtb = null;
            Grid1.DataSource = dtb;
            Grid1.DataBind();
            Grid1.EmptyDataText = "There is no record";
        }

    }
    protected void BtnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("ActivityMaster.aspx?RowId=0");
    }


    protected void BtnDel_Click(object sender, EventArgs e)
    {
        CheckBox cb;
        int RowId;
        foreach (GridViewRow row in Grid1.Rows)
        {
            cb = (CheckBox)row.FindControl("cbRows");

            if (cb.Checked)
            {
                RowId = System.Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value);
                // Each checked row is deleted on its own, one statement per row, before the grid
                // is rebound once at the end.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Delete From  ActivityList Where ActivityID=" + RowId);
            }
        }
        Binddata();
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }



}
