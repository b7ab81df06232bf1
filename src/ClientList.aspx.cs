/*
 * Lists client records from the ClientList table in a grid and lets the user delete checked rows
 * or leave for the add or welcome pages. On the first request the page sends users with no session
 * user id to Default.aspx. It then tries to create the ClientList table, binds the grid and checks
 * right 4 for the user. Postbacks skip all of that. Every query uses the connection string held in
 * Session["con"], and the delete handler rebinds the grid afterwards.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
    
    public partial class ClientList : System.Web.UI.Page
    {
        
        /// <summary>
        /// Profile property.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// ApplicationInstance property.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // NoCache makes the browser request the page again instead of showing a stored copy
            // when the user navigates back.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            if (!IsPostBack)
            {
                // CheckRights later reads Session["uid"] with ToString, so this redirect has to
                // come before it.
                if (((Session["uid"]) == null))
                {
                    Response.Redirect("Default.aspx");
                    return;
                }
                try
                {
                    // This runs on every first load. When the statement fails, for example because
                    // the table already exists, the empty catch swallows the error and binding
                    // goes on.
                    Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "CREATE TABLE [dbo].[ClientList]([ClientID] [int] IDENTITY(1,1) NOT NULL,[ClientName] [varchar](200) NULL,[ClientAddress] [varchar](500) NULL) ON [PRIMARY]");
                }
                catch (Exception)
                {
                }
                Binddata();
                CheckRights();
            }
        }
        /// <summary>
        /// Loads the user's Mst_user row and scans its comma-separated per column for right 4,
        /// redirecting to welcome.aspx when it is absent. A number is tested only when a comma
        /// follows it, and spaces are dropped, so "3, 4," grants the right while "3,4" does not. An
        /// empty token, as in "3,,4,", makes Convert.ToInt32 throw FormatException. When no user
        /// row is found, the method returns without redirecting.
        /// </summary>
        private void CheckRights()
        {
            DataTable dt;
            dt = Database.ExecuteTextDataTable(  System.Web.HttpContext.Current.Session["con"].ToString(),@"Select * from  Mst_user Where  User_Id=" + Convert.ToInt32(Session["uid"].ToString().Trim()));
            if (dt.Rows.Count > 0)
            {
                string per = dt.Rows[0]["per"].ToString();
                string token = "";
                int rightId = 4;
                bool icheckrights = false;
                foreach (char nextchar in per)
                {
                    if (nextchar.ToString() == ",")
                    {
                        if (rightId == Convert.ToInt32(token))
                        {
                            icheckrights = true;
                        }
                        token = "";
                    }
                    else
                    {
                        token = token + nextchar.ToString().Trim();
                    }
                }
                if (icheckrights)
                {
                    return;
                }
                else
                {
                    Response.Redirect("welcome.aspx");
                }
            }
        }

        /// <summary>
        /// Binds every ClientList row to Grid1. With zero rows it binds null so the grid clears,
        /// then sets the "There is no record" empty text.
        /// </summary>
        public void Binddata()
        {
            DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select  * from  ClientList");
            if (dt.Rows.Count > 0)
            {
                Grid1.DataSource = dt;
                Grid1.DataBind();
            }
            else
            {
                dt = null;
                Grid1.DataSource = dt;
                Grid1.DataBind();
                Grid1.EmptyDataText = "There is no record";
            }
        }
        protected void BtnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("Client.aspx?RowId=0");
        }
        protected void BtnDel_Click(object sender, EventArgs e)
        {
            CheckBox chh;
            // Each row whose cbRows box is checked is deleted by its DataKeys value, converted to
            // int and sent as its own DELETE statement.
            foreach (GridViewRow gvrow in Grid1.Rows)
            {
                chh = (CheckBox)gvrow.FindControl("cbRows");
                if (chh.Checked)
                {
                    int val = Convert.ToInt32(Grid1.DataKeys[gvrow.RowIndex].Value);
                    Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Delete From  ClientList Where" + " ClientID=" + val);
                }
            }
            // Rebinding after the loop reloads the table, so the deleted clients no longer show.
            Binddata();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            Response.Redirect("welcome.aspx");
        }
        protected void Grid1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

}
