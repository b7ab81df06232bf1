/*
 * Lists the companies the signed-in user may access in a grid with localized captions, and lets
 * the user delete checked rows or go to the add or welcome pages. On the first request Page_Load
 * sets the layout class and captions, sends a visitor without Session["uid"] to Default.aspx,
 * binds the grid from the company ids in Session["Company_per"], and then runs the permission
 * check for entry 1. BtnDel_Click deletes the checked rows, rebinds the grid, and then reloads
 * Company_per from mst_user into the session.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;

public partial class CompanyList : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The page is marked as not cacheable, so the browser asks again and gets the current
        // company list.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // All setup runs only on the first request; postbacks keep the captions and grid through
        // view state.
        if (!(IsPostBack))
        {
            // A menu type of "H" gets the full-width container class, and any other value gets the
            // fixed-width one.
            if (Database.menutype == "H")
            {
                companylist.Attributes.Add("class", "container-fluid");
            }
            else
            {
                companylist.Attributes.Add("class", "container");
            }
            if (Session["language"] != null)
            {


                string tt = Session["language"].ToString().Trim();


                // The language code in the session picks the file, so a code of "en" reads
                // ~/App_Data/en.xml.
                System.Xml.XmlTextReader xmlreader = new System.Xml.XmlTextReader(Server.MapPath("~/App_Data/" + tt + ".xml"));
                DataSet ds1 = new DataSet();
                ds1.ReadXml(xmlreader);
                xmlreader.Close();
                // This guards only an empty file; a file with tables but no "CompanyList" table
                // still fails on the lookups below.
                if (ds1.Tables.Count != 0)
                {
                    lblListofCompany.Text = ds1.Tables["CompanyList"].Rows[0]["lblListofCompany"].ToString();
                    Atbadd.Text = ds1.Tables["CompanyList"].Rows[0]["Atbadd"].ToString();
                    BtnDel.Text = ds1.Tables["CompanyList"].Rows[0]["BtnDel"].ToString();
                    Button1.Text = ds1.Tables["CompanyList"].Rows[0]["Button1"].ToString();
                    Grid1.Columns[0].HeaderText = ds1.Tables["CompanyList"].Rows[0]["Grid1Columns0"].ToString();
                    Grid1.Columns[1].HeaderText = ds1.Tables["CompanyList"].Rows[0]["Grid1Columns1"].ToString();
                    Grid1.Columns[2].HeaderText = ds1.Tables["CompanyList"].Rows[0]["Grid1Columns2"].ToString();
                    Grid1.Columns[3].HeaderText = ds1.Tables["CompanyList"].Rows[0]["Grid1Columns3"].ToString();
                }
            }

            this.Title = "Realtime- Company List";
            // The captions are loaded before this check, and Response.Redirect ends the response,
            // so an anonymous visitor never reaches Binddata.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }

            // Binding comes before the rights check, so a user without permission 1 is redirected
            // after the query has already run.
            Binddata();
            CheckRights();

        }
    }


    /// <summary>
    /// Scans the comma-separated "per" column for permission number 1 and redirects to welcome.aspx
    /// when it is absent. Digits are collected until a comma, and each finished entry is then
    /// compared. An entry is compared only when a comma follows it, so "5,1," grants access but
    /// "5,1" does not. When no Mst_user row matches, the method returns without redirecting.
    /// </summary>
    private void CheckRights()
    {

        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim()); if (dt.Rows.Count > 0)
        {
            string tempstring = "";
            int numbertocheck = 1;
            bool gotit = false;
            string rr = dt.Rows[0]["per"].ToString();
            for (int i = 0; i < rr.Length; i++)
            {
                char c;
                c = rr[i];
                if (c.ToString() == ",")
                {
                    // An empty entry, as in ",,", makes Convert.ToInt32 throw.
                    if (numbertocheck == Convert.ToInt32(tempstring))
                    {
                        gotit = true;
                    }
                    tempstring = "";
                }
                else
                {
                    tempstring = tempstring + c.ToString().Trim();
                }
            }
            if (gotit)
            {
                return;
            }
            else
            {
                Response.Redirect("welcome.aspx");//user does not have permission to open this page
            }
        }

    }

    /// <summary>
    /// Fills Grid1 from Mst_Company, limited to the ids in Session["Company_per"] and ordered by
    /// CompanyId. An empty Company_per leaves the grid unbound.
    /// </summary>
    public void Binddata()
    {

        string Com_per = "";
        if (Session["Company_per"].ToString().Length > 0)
        {
            Com_per = Session["Company_per"].ToString();

            // Com_per is pasted into the IN list as it stands, so "1,3" becomes "in(1,3)".
            DataTable dtDepartment = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "" +
                " SELECT *  FROM dbo.Mst_Company  where companyId in(" + Com_per + ") Order by [CompanyId] ");

            Grid1.DataSource = dtDepartment;
            Grid1.DataBind();
            Grid1.EmptyDataText = "There is no record";


        }
    }


    protected void Atbadd_Click(object sender, EventArgs e)
    {
        Response.Redirect("Company.aspx?RowId=0");
    }

    protected void BtnDel_Click(object sender, EventArgs e)
    {


        // Each row's cbRows checkbox marks it for deletion, and the row's DataKeys entry supplies
        // its CompanyId.
        foreach (GridViewRow i in Grid1.Rows)
        {
            CheckBox chk = (CheckBox)i.FindControl("cbRows");



            if (chk.Checked == true)
            {
                int CompanyId = Convert.ToInt32(Grid1.DataKeys[i.RowIndex].Value);
                int delete = TelreVo.BusinessObject.DeleteMst_Company(CompanyId);

                if (delete != 0)
                {
                }
            }
        }
        // This rebind still reads the Company_per that was in the session before the deletes; the
        // reread below refreshes it only for later requests.
        Binddata();

        DataTable dtdata1 = new DataTable();
        dtdata1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select * from dbo.mst_user where user_Id=" + Session["uid"].ToString());

        if (dtdata1.Rows.Count > 0)
        {
            Session["Company_per"] = dtdata1.Rows[0]["Company_per"].ToString();
        }
    }


    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
    protected void Grid1_SelectedIndexChanged(object sender, EventArgs e)
    {
        Binddata();
    }
}
