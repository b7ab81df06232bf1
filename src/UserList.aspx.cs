/*
 * Lists user accounts in a pageable Grid1, with captions from a per-language XML file and buttons
 * to add, delete or close. Page_Load sets layout and captions on the first request. On every
 * request it redirects to Default.aspx without Session["uid"] and runs CheckRights, which requires
 * right 51 in the user's per list and otherwise redirects to welcome.aspx. Binddata chooses which
 * users to show from the current user's Parent_User_Id, and both paging and deletion rebind
 * through it.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

public partial class usersList : System.Web.UI.Page
{
    private void CheckRights()
    {
        // On the first request CheckRights runs before Page_Load's own uid check, so it returns
        // quietly here and leaves the redirect to Default.aspx to that check.
        if (Session["uid"] == null)
        {
            return;
        }

        DataTable dtper = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Convert.ToInt32(Session["uid"].ToString().Trim()));

        if (dtper.Rows.Count > 0)
        {
            string token = "";
            // The comma-token scan needs right 51: for per = "1,51," the token 51 is compared at
            // the second comma and sets hasRight.
            int rightId = 51;
            bool hasRight = false;
            string permissions = dtper.Rows[0]["per"].ToString();
            foreach (char ob in permissions)
            {
                if (ob.ToString() == ",")
                {
                    if (rightId == Convert.ToInt32(token))
                    {
                        hasRight = true;
                    }

                    token = "";

                }
                else
                {

                    token = token + ob.ToString().Trim();

                }
            }
            if (hasRight == true)
            {
            }
            else
            {
                Response.Redirect("welcome.aspx");
            }
        }
        else
        {
            Response.Redirect("welcome.aspx");
        }

    }
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (!IsPostBack)
        {

            // Menu type "H" gives the full-width container-fluid layout, any other value the
            // fixed-width container.
            if (Database.menutype == "H")
            {
                userlist12.Attributes.Add("class", "container-fluid");
            }
            else
            {
                userlist12.Attributes.Add("class", "container");
            }

            if (Session["language"] != null)
            {

                string filelang = Session["language"].ToString().Trim();
                // The session value names the file, e.g. "English" loads ~/App_Data/English.xml;
                // its usersList table must have a first row with every caption column used below.
                XmlTextReader reader = new XmlTextReader(Server.MapPath("~/App_Data/" + filelang + ".xml"));
                DataSet ds = new DataSet();
                ds.ReadXml(reader);
                reader.Close();

                if (ds.Tables.Count != 0)
                {
                    txtListofUsers.Text = ds.Tables["usersList"].Rows[0]["txtListofUsers"].ToString();
                    Btnadd.Text = ds.Tables["usersList"].Rows[0]["cmdadd"].ToString();
                    BtnDel.Text = ds.Tables["usersList"].Rows[0]["cmddel"].ToString();
                    Button1.Text = ds.Tables["usersList"].Rows[0]["cmdclose"].ToString();
                    // The five grid headers are set by column position, so they must follow the
                    // grid's column order.
                    Grid1.Columns[0].HeaderText = ds.Tables["usersList"].Rows[0]["Grid1.Columns0"].ToString();
                    Grid1.Columns[1].HeaderText = ds.Tables["usersList"].Rows[0]["Grid1.Columns1"].ToString();
                    Grid1.Columns[2].HeaderText = ds.Tables["usersList"].Rows[0]["Grid1.Columns2"].ToString();
                    Grid1.Columns[3].HeaderText = ds.Tables["usersList"].Rows[0]["Grid1.Columns3"].ToString();
                    Grid1.Columns[4].HeaderText = ds.Tables["usersList"].Rows[0]["Grid1.Columns4"].ToString();
                }
            }
            CheckRights();


            //------------------------page title-------------------
            this.Title = "Realtime-User list";
            //-----------------------------------------------------
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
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
    protected void Grid1_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)

    {

        // Paging only shows the new page once the data is bound again, so PageIndex is set first
        // and Binddata then binds using that index.
        Grid1.PageIndex = e.NewPageIndex;
        Binddata();

    }

    public void Binddata()
    {
        // The current user's row must exist, since row 0 of the result is read below without a
        // count check.
        String str = "SELECT Parent_User_Id  FROM dbo.Mst_User  where [User_Id]='" + Convert.ToInt32(Session["uid"]) + "'";
        DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str);

        // The empty-data text is Chinese when the language is "Chiness" and English otherwise.
        if (Convert.ToString(Session["language"]) == "Chiness")
        {

            Grid1.EmptyDataText = "无数据";
        }
        else
        {
            Grid1.EmptyDataText = "There is no record";
        }

        // A non-zero parent id shows every user from SelectMst_UserAll, bound only if rows come
        // back; a parent id of "0" shows only the users whose Parent_User_Id is the current user,
        // ordered by login id.
        if (dt1.Rows[0]["Parent_User_Id"].ToString() != "0")
        {


            DataTable dt = TelreVo.BusinessObject.SelectMst_UserAll();
            if (dt.Rows.Count > 0)
            {
                Grid1.DataSource = dt;
                Grid1.DataBind();

            }
        }
        else
        {


            DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "SELECT [User_Id],[User_Login_Id],[User_Name],[User_Password],[User_Enabled],[email],[Mobile],[per]    FROM dbo.Mst_User where Parent_User_Id=" + Convert.ToInt32(Session["uid"].ToString()) + " Order by [User_Login_Id]");
            Grid1.DataSource = dt;
            Grid1.DataBind();

        }

    }
    protected void BtnDel_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow row in Grid1.Rows)
        {
            System.Web.UI.WebControls.CheckBox rb = (System.Web.UI.WebControls.CheckBox)row.FindControl("cbRows");
            if (rb.Checked)
            {
                int test = Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value);

                // Key 1 cannot be deleted and stops the whole handler: with checked keys 4, 1 and
                // 7 in that order, 4 is deleted, 1 raises the alert, 7 is kept and this handler
                // does not rebind.
                if (test == 1)
                {
                    String script1 = "<script> alert('Message: This Record Can not be delete')</script>";
                    // The script registered under key "vv" runs the alert when the returned page
                    // loads.
                    this.Page.RegisterStartupScript("vv", script1);
                    return;
                }
                    int RecordsAffected = TelreVo.BusinessObject.DeleteMst_User( Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value));
                
                    
                    if (RecordsAffected != 0)
                {
                }
            }

        }
        // Rebinding drops deleted users from the grid.
        Binddata();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("Welcome.aspx");
    }
    protected void Btnadd_Click(object sender, EventArgs e)
    {
        Response.Redirect("User.aspx?RowId=0");
    }
}
